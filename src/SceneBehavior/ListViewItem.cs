/*
 * Pairs a list row's display index with its GameObject.
 */
using UnityEngine;

public class ListViewItem {
    //表示位置
    public int m_Index;
    //ゲームオブジェクト
    public GameObject m_GameObject;
}
