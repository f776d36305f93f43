/*
 * Network event controller, reached as a singleton through NetWEM.instance.
 */
using UnityEngine;
using UnityCommon;

public class NetWorkEventMananger : UnityCommon.EventControler<NetWorkEventEnum>
{

}

public class NetWEM : SingleInstance.SingleInstance<NetWorkEventMananger>
{
    
}
