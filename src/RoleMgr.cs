using UnityEngine;

/// <summary>
/// Holds one role per character ID and shows the selected one.
/// </summary>
public class RoleMgr : MonoBehaviour {

    public Role[] roles;
    private Role role;

    public void SelectRole(int id)
    {
        if (role != null)
        {
            role.gameObject.SetActive(false);
        }
        role = roles[id];
        role.gameObject.SetActive(true);
    }

    public Role GetRole()
    {
        return role;
    }
}
