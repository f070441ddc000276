/*
 * Sets up a button object: Awake tags it Tag_Btn and prepares a trigger BoxCollider sized to its
 * first child's local scale, and ChangeTexture returns the tint for the normal or pressed state.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Manager_BtnSetting : MonoBehaviour {

    private Transform t_sprite;
    private BoxCollider c_box;
    private Color col_now = new Color(1f, 1f, 1f, 1f);
    private Color col_press = new Color(0.75f, 0.75f, 0.75f, 1f);

    void Awake()
    {
        // Going through C_Boxcol applies the trigger and size setup on first access; the object
        // needs at least one child, or GetChild(0) throws.
        c_box = C_Boxcol;
        this.tag = "Tag_Btn";
    }

	public Transform T_child
    {
        get
        {
            if(t_sprite == null)
                t_sprite = this.transform.GetChild(0);
            return t_sprite;
        }
    }

    public BoxCollider C_Boxcol
    {
        get
        {
            if(c_box == null)
            {
                c_box = GetComponent<BoxCollider>();
                c_box.isTrigger = true;
                c_box.size = T_child.localScale;
            }
            return c_box;
        }
    }

    public Color ChangeTexture(bool is_nor)
    {
        if (is_nor)
            return col_now;
        else
            return col_press;
    }
}
