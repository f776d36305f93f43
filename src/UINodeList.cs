/*
 * Generic pool-backed list of row components under a UIScrollView. The serialized template m_node
 * is itself the first row, and clones in m_createNode form the rest. CreateNode(int) grows or
 * shrinks the clones to match a length and places each in a grid of m_row columns spaced by
 * m_width and m_height. Removed clones are deactivated and pushed onto a stack for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UINodeList<T> : MonoBehaviour where T:MonoBehaviour
{
	[SerializeField]
	protected T m_node;
	[SerializeField]
	protected UIScrollView m_view;
	
	/// <summary>
	/// Holds clones only; clone k is row k+1.
	/// </summary>
	protected List<T> m_createNode;
	protected bool m_isNeedDragOver;
	protected bool m_autoRef = true;
    
	public float m_height = 100;
    public float m_width = 100;
    public int m_row = 1;
	Stack<T> m_pool;
	protected virtual void Awake()
	{
		m_pool = new Stack<T>();
		m_createNode = new List<T>();
	}
	protected virtual void Start()
	{
		// Subclasses must set m_isNeedDragOver in Awake, before Start runs, for DragFinish to be
		// hooked.
		if(m_isNeedDragOver)
		{
			m_view.onDragFinished = DragFinish;
		}
	}
	protected virtual void OnDestroy()
	{
		while(m_pool.Count > 0)
		{
			T tem = m_pool.Pop();
			DestroyImmediate(tem);
		}
	}
	protected T CreateNode()
	{
		T node = Instantiate(m_node) as T;
		return node;
	}
	protected T GetNode()
	{
		if(m_pool.Count > 0)
			return m_pool.Pop();
		return CreateNode();
	}
	protected void PushData(T node)
	{
		node.gameObject.SetActive(false);
		m_pool.Push(node);
	}
	/// <summary>
	/// Destroys every clone in m_createNode; the template m_node is not in the list.
	/// </summary>
	public void Clear()
	{
		int count = m_createNode.Count;
		for(int i = 0;i<count;i++)
		{
			T tem = m_createNode[i];
			DestroyImmediate(tem.gameObject);
		}
		m_createNode.Clear();
	}
	public void CreateNode(int listLength)
	{
		int count = listLength;
		// Zero rows hides the template and pools every clone.
		if(count == 0)
		{
			m_node.gameObject.SetActive(false);
			for(int i = 0;i<m_createNode.Count;i++)
			{
				PushData(m_createNode[i]);
			}
			m_createNode.Clear();
			
			return;
		}
		m_node.gameObject.SetActive(true);
		int tem = m_createNode.Count;
		// Needed clones minus existing ones. For example, 5 rows with 2 clones gives 2, so rows 3
		// and 4 are added.
		int chat = count - tem - 1;

		if(chat > 0)
		{
			for(int i = tem + 1;i<count;i++)
			{
				if(i == 0)
					continue;
				T node = GetNode();
				node.gameObject.SetActive(true);
				node.transform.parent = transform;
				node.transform.localScale = Vector3.one;
				// Row i goes to column i % m_row and line i / m_row; for example, with m_row 2,
				// row 3 sits one width right and one height down.
				node.transform.localPosition = new Vector3((i % m_row) * m_width,-m_height * (i / m_row));
				m_createNode.Add(node);
			}
		}
		else if(chat < 0)
		{
			// For 2 rows with 4 clones, chat is -3 and chat2 is 0, so indexes 3, 2 and 1 are
			// pooled and clone 0 remains. Removal runs backwards so the indexes stay valid.
			int chat2 = tem + chat - 1;
			for(int i = tem - 1;i>chat2;i--)
			{
				PushData(m_createNode[i]);
			}
			for(int i = tem - 1;i>chat2;i--)
			{
				m_createNode.RemoveAt(i);
			}
		}
		if(m_autoRef && m_view != null)
		{
			m_view.ResetPosition();
		}
	}

	protected virtual void DragFinish()
	{
	}

	public void ResetPosition()
	{
		m_view.ResetPosition();
	}

	public void SetDragPos(int index)
	{
		// The fraction is index over total rows, template included; for example, index 2 of 4 rows
		// gives 0.5.
		int tem = m_createNode.Count + 1;
		float chat = index * 1.0f / tem;
		m_view.SetDragAmount(0,chat,false);
		m_view.SetDragAmount(0,chat,true);
	}
}
