/*
 * Pools instances of one prefab. Spawn reuses the first inactive instance or creates a new one,
 * and UnSpawn hides an instance; any IReuse component is notified on both. Being active is the
 * only in-use flag, so an instance deactivated by other means is also handed out again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// enemy子物体池（比如2:笔刚产生，1创建子物体池对象，2：笔播放一次死亡动画还没结束，3：此时又有笔创建，4：1找到子物体池，将这支笔死亡动画没结束中的笔放回子物体池，5：创建当时那支笔，6：合起来就是一开始新创建的那支笔流程）
/// </summary>
public class SubPool
{
    /// <summary>
    /// 具体游戏中敌人预设体
    /// </summary>
    GameObject m_prefab;
    /// <summary>
    /// 子物体池
    /// </summary>
    List<GameObject> m_subPool = new List<GameObject>();


    /// <summary>
    /// 构造一个对象池
    /// </summary>
    /// <param name="prefab"></param>
    public SubPool(GameObject prefab)
    {
        m_prefab = prefab;
    }

    /// <summary>
    /// 获取名称名称
    /// </summary>
    public string Name
    {
        get { return m_prefab.name; }
    }

    /// <summary>
    /// 取出对象
    /// </summary>
    /// <returns></returns>
    public GameObject Spawn()
    {
        GameObject go = null;
        foreach (var item in m_subPool)
        {
            // Destroyed instances compare equal to null and are skipped, but they stay in the
            // list.
            if (item != null && !item.activeSelf)
            {
                go = item;
                break;
            }
        }

        if (go == null)
        {
            go = GameObject.Instantiate(m_prefab);
            m_subPool.Add(go);
        }
        go.SetActive(true);
        IReuse iReuse = go.GetComponent<IReuse>();
        if (iReuse != null)
        {
            iReuse.Spawn();
        }
        return go;
    }

    /// <summary>
    /// 回收对象
    /// </summary>
    /// <param name="obj"></param>
    public void UnSpawn(GameObject obj)
    {
        // Objects this pool did not create are ignored, so they are neither notified nor
        // deactivated.
        if (m_subPool.Contains(obj))
        {
            IReuse iReuse = obj.GetComponent<IReuse>();
            if (iReuse != null)
            {
                iReuse.UnSpawn();
            }
            Debug.Log("SetActive(false)");
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// 回收该子物体池中的所有对象
    /// </summary>
    public void UnSpawnAll()
    {
        foreach (var item in m_subPool)
        {
            // UnSpawn only changes activity and never alters the list, so calling it while
            // iterating is allowed. Destroyed instances are skipped, as in Spawn.
            if (item != null && item.activeSelf)
            {
                UnSpawn(item);
            }
        }
    }

    /// <summary>
    /// 是否包含某物体
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public bool Contains(GameObject go)
    {
        return m_subPool.Contains(go);
    }
}
