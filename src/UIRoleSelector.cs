using UnityEngine;

/// <summary>
/// 角色选择器
/// </summary>
public class UIRoleSelector : MonoBehaviour
{
	/// <summary>
	/// 角色按钮阵列
	/// </summary>
	public UIButton[] roles;

	/// <summary>
	/// 角色选择图标，从按钮阵列中选择需要被显示的按钮。
	/// </summary>
	public UISprite selector;

	public NSSelectedCarLogic carLogic;

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start ()
	{
	}

	/// <summary>
	/// 当前被选中的角色按钮。
	/// </summary>
	/// <param name="btn">按钮。</param>
	public void roleChanged(GameObject btn)
	{
		int roleIndex = 0;
		// 设置选择图标到被选中按钮的相同位置
		selector.transform.localPosition = btn.transform.localPosition;
		// Returns -1 for a button not in the roles array, and that -1 is passed on to setRole
		// unchanged.
		roleIndex = getRoleIndex(btn);
		// 调用读取角色配置
		carLogic.setRole(roleIndex);
	}

	/// <summary>
	/// 根据角色按钮，获取角色索引。这里用所给GameObject与按钮阵列逐一比较作为查找依据。
	/// </summary>
	/// <returns>角色编号。</returns>
	/// <param name="role">角色按钮对象。</param>
	private int getRoleIndex(GameObject role)
	{
		int roleIndex = 0;
		// A linear search, so the role index is the button's position in the inspector array.
		for (roleIndex = 0; roleIndex < roles.Length; roleIndex++)
		{
			if (roles[roleIndex].gameObject == role)
			{
				return roleIndex;
			}
		}
		// 如果没找到，则返回-1。
		return -1;
	}
}
