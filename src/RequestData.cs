/*
 * Holds one request entry read by UITeamJoinNode, which branches on type and isOperate.
 */
using UnityEngine;

public class RequestData
{

    public string name;
    public long id;
    public int type;
    public bool isOperate;
}
