/*
 * Puts the dancers on the stage under the object given to initData: a pair (alone on the right,
 * alone1 on the left) or one boss (alone). Each dancer is a GameObject named after its armature,
 * with a DragonBones UnityArmatureComponent playing the armature's animation and an AnimatAlone.
 *
 * Scene: initData takes TouchTest.animaControllerObject, an active GameObject of the stage (in the
 * game a RectTransform under the Canvas). It needs no children or components: the dancers are
 * made at run time.
 */
using UnityEngine;
using DragonBones;

public class AnimatController
{
    public AnimatAlone alone;//右边的，或boss
    public AnimatAlone alone1;//左边的

    private GameObject parent;
    private float rightX = 150;
    private float leftX = -150;

    public void initData(GameObject obj)
    {
        parent = obj;
    }

    /// <summary>
    /// 创建两个人：第一个在右边(alone)，第二个在左边(alone1)
    /// </summary>
    public void AddAniamTow(double life, string path, string name, double life2, string path2, string name2)
    {
        alone = AddAlone(life, path, name, new Vector3(rightX, 0, 0));
        alone1 = AddAlone(life2, path2, name2, new Vector3(leftX, 0, 0));
    }

    /// <summary>
    /// 创建boss(alone)；time为限时秒数，0为不限时，时间到时action得到它的名字
    /// </summary>
    public void AddAniam(double life, string path, string name, float time, System.Action<string> action)
    {
        alone = AddAlone(life, path, name, Vector3.zero);
        alone.limitTime = time;
        alone.timeOutAction = action;
    }

    private AnimatAlone AddAlone(double life, string path, string name, Vector3 pos)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent.transform, false);
        obj.transform.localPosition = pos;
        UnityArmatureComponent armatureComponent = obj.AddComponent<UnityArmatureComponent>();
        armatureComponent.armature.name = name;
        armatureComponent.armature.dragonBonesName = path;
        armatureComponent.animation.Play("newAnimation", 0);
        AnimatAlone anim = obj.AddComponent<AnimatAlone>();
        anim.life = life;
        anim.animName = name;
        return anim;
    }
}
