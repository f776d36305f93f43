/*
 * Finds items whose names contain every non-space character of a query, in any order. AddNode
 * indexes each node under every character of its name. SearchItem takes the list for the query's
 * first character and narrows it with each further character. ItemSearching derives from
 * SingleInstance over a FuzzySearching of AuctionDef.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityCommon;
using SingleInstance;
using P31RestKit;

public class ItemSearching : SingleInstance<FuzzySearching<AuctionDef>>
{

}
/// <summary>
/// 模糊搜索名字,只是查找字符串中是否有搜索的单词
/// </summary>
public class FuzzySearching<T>
{
    protected class NodeT
    {
        public string m_name = null;
        public T m_item;
    }
    /// <summary>
    /// Maps a character to the nodes whose names contain it; one node object is shared by all of
    /// its lists.
    /// </summary>
    Dictionary<char, List<NodeT>> m_dic = null;

    public FuzzySearching()
    {
        m_dic = new Dictionary<char, List<NodeT>>();
    }

    /// <summary>
    /// 添加一个节点
    /// </summary>
    /// <param name="name">节点名字</param>
    /// <param name="item">节点数据</param>
    public void AddNode(string name, T item)
    {
        NodeT n = new NodeT();
        n.m_item = item;
        n.m_name = name;
        // The node is listed once under each distinct character of its name, so "aab" is
        // added once under 'a'. A null name throws.
        char[] charArray = name.ToCharArray();
        int length = charArray.Length;
        foreach (var c in charArray)//遍历每个单词
        {
            if (m_dic.ContainsKey(c))
            {
                List<NodeT> existing = m_dic[c];
                if (existing[existing.Count - 1] != n)
                {
                    existing.Add(n);
                }
            }
            else
            {
                List<NodeT> list = new List<NodeT>();
                list.Add(n);
                m_dic.Add(c, list);
            }
        }
    }
    /// <summary>
    /// 搜索
    /// </summary>
    /// <param name="str">被搜索的条件</param>
    /// <returns></returns>
    public List<T> SearchItem(string str)
    {
        //没有设置条件时,返回null
        if(str == string.Empty)
        {
            return null;
        }
        List<NodeT> temp = null;
        List<T> list = new List<T>();
        // Spaces are removed first, so "a b" searches the same as "ab".
        str = str.Replace(" ", string.Empty);

        char[] chs = str.ToCharArray();

        // A query made only of spaces, or one whose first character was never indexed, also
        // returns null.
        if (chs.Length == 0)
        {
            return null;
        }

        if (!m_dic.ContainsKey(chs[0]))
        {
            return null;
        }
        //先寻找一个的
        temp = m_dic[chs[0]];
        // Example: with "apple" and "banana" added, "pa" starts from the 'p' list [apple] and
        // keeps apple because it contains "a"; "pz" empties the list and returns null.
        for (int i = 1; i < chs.Length; ++i)
        {
            string sstr = chs[i].ToString();
            List<NodeT> tempList = new List<NodeT>();
            foreach (var a in temp)
            {
                if (a.m_name.Contains(sstr))
                {
                    tempList.Add(a);
                }
            }
            // No match returns null rather than an empty list, so callers must check for null.
            if(tempList.Count == 0)
            {
                return null;
            }
            temp = tempList;
        }
        foreach (var a in temp)
        {
            list.Add(a.m_item);
        }

        return list;
    }
    /// <summary>
    /// 清除数据、
    /// </summary>
    public void Clear()
    {
        m_dic.Clear();
    }
}
