/*
 * One dancer (or boss) on the stage, on a GameObject that AnimatController makes with a DragonBones
 * UnityArmatureComponent. It keeps its life and the armature name it shows; DropBlood takes damage
 * off the life and at 0 calls back and leaves the stage. A boss fought as a challenge has a time
 * limit: when it runs out first, the boss leaves and hands its name to the time-out callback.
 */
using UnityEngine;

public class AnimatAlone : MonoBehaviour
{
    public double life;
    public string animName;
    /// <summary>
    /// 限时（秒），0为不限时
    /// </summary>
    public float limitTime;
    public System.Action<string> timeOutAction;

    // Update is called once per frame
    void Update()
    {
        if (limitTime > 0)
        {
            limitTime -= Time.deltaTime;
            if (limitTime <= 0)
            {
                //时间到，boss离开
                Destroy(gameObject);
                if (timeOutAction != null)
                {
                    timeOutAction(animName);
                }
            }
        }
    }

    /// <summary>
    /// 掉血，血量为0时先调用action，再把名字传给action2，然后离开
    /// </summary>
    public void DropBlood(double value, System.Action action, System.Action<string> action2)
    {
        life -= value;
        if (life <= 0)
        {
            life = 0;
            limitTime = 0;
            action();
            action2(animName);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 直接移除，不回调
    /// </summary>
    public void dellObj()
    {
        limitTime = 0;
        Destroy(gameObject);
    }
}
