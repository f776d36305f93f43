/*
 * Fills a scroll list with one UIMedicineNode per Item whenever the Refresh_MedicineList settings
 * broadcast delivers a list. The serialized m_node is both the template and the first row; extra
 * rows are cloned from it and kept in m_createNode until the next refresh destroys them. An empty
 * list hides the rows and shows the m_tishi object.
 */
using UnityEngine;
using System.Collections.Generic;


public class MedicineList : MonoBehaviour
{

    /// <summary>
    /// 血条
    /// </summary>
    [SerializeField]
    private UISprite m_hpSprite;

    /// <summary>
    /// 蓝条
    /// </summary>
    [SerializeField]
    private UISprite m_mpSprite;

    /// <summary>
    /// 替代蓝条
    /// </summary>
    [SerializeField]
    private UISprite m_surmpSprite;

    /// <summary>
    /// 提示
    /// </summary>
    [SerializeField]
    private GameObject m_tishi;

	[SerializeField]
	private UIScrollView m_view;

	[SerializeField]
	private UIMedicineNode m_node;

	private UIMedicineNode[] m_createNode;

    void Awake()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.AddEvent<List<Item>>(SettingBroadcast.Refresh_MedicineList, Refresh);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UISystemSettingBroadcastEvent>.instance.RemoveEvent<List<Item>>(SettingBroadcast.Refresh_MedicineList, Refresh);
    }

    private void Refresh(List<Item> list)
    {
    	int _nLen = list.Count;

    	if( m_createNode != null )
		{
			// Index 0 is the template itself, so the loop starts at 1 and destroys only the
			// clones.
			for( int i = 1, nCount = m_createNode.Length; i < nCount; i ++ )
			{
				DestroyImmediate( m_createNode[i].gameObject );
			}
			m_createNode = null;
		}

		if( m_node != null )
		{
			if( _nLen == 0 )
			{
				m_node.gameObject.SetActive( false );
				m_tishi.SetActive(true);
				return;
			}
			else
			{
				m_node.gameObject.SetActive( true );
				m_tishi.SetActive(false);
			}

			m_createNode = new UIMedicineNode[_nLen];
			m_createNode[0] = m_node;
			Vector3 _vecPos = m_node.transform.localPosition;

			for( int i = 1; i < _nLen; i ++ )
			{
				UIMedicineNode _node = Instantiate( m_node ) as UIMedicineNode;
				_node.transform.parent = transform;
				// Rows stack downward 188 units apart from the template's height, with x at 0;
				// with the template at y 100, row 2 sits at y -276.
				_node.transform.localPosition = new Vector3( 0, _vecPos.y - 188 * i );
				_node.transform.localScale = Vector3.one;

				m_createNode[i] = _node;
			}
			m_view.ResetPosition();

			for( int i = 0; i < _nLen; i ++ )
			{
				UIMedicineNode _node = m_createNode[i];
				// Rows are filled in reverse: with three items, row 0 shows list[2] and row 2
				// shows list[0].
				Item _item = list[ _nLen - 1 - i ];

				_node.SetNode( _item );
			}
		}
    }
}
