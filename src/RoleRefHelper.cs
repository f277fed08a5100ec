using UnityEngine;

/**
 * 向外面提供角色所属的动画及资源
 **/
public class RoleRefHelper : MonoBehaviour {
    public Animator roleAnim;
    // Use this for initialization
    void Start () {
        // Removes only this component at start; the object stays.
        Destroy(this);
    }

}
