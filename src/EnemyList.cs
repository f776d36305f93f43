using UnityEngine;
using ProtoNetWorkMessage;

//*************************************************
//仇敌列表
//*************************************************
public class EnemyList : UIControl
{
}
