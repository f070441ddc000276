using UnityEngine;

public class Btn_ChangeName : Manager_BtnSetting
{
    // 내 이름 바꾸는 키보드 처리

    public TouchScreenKeyboard keyboard_this;
    public TextMesh            tm_this;

    private bool is_open = false;

    private void Start()
    {
        // The default text stays when no name has been saved.
        if (PlayerPrefs.GetString("PlayerName") != string.Empty)
        {
            tm_this.text = PlayerPrefs.GetString("PlayerName");
        }
    }

    private void Update()
    {
        if(is_open)
        {
            // The keyboard opens on the next Update, not in the click, and shows the current name with
            // the limit as its placeholder.
            keyboard_this = TouchScreenKeyboard.Open(tm_this.text, TouchScreenKeyboardType.Default, true, false, false, false, "(Maximum 8 letters!)");
            is_open = false;
        }

        if(keyboard_this != null && keyboard_this.done)
        {
            // Names longer than 8 characters are rejected and the keyboard reopens on the next
            // frame.
            if (keyboard_this.text.Length <= 8)
            {
                PlayerPrefs.SetString("PlayerName", keyboard_this.text);
                tm_this.text = keyboard_this.text;
            }
            else is_open = true;

            // Cleared so a finished keyboard is handled only once.
            keyboard_this = null;
        }
    }

    private void Mouse_Event()
    {
        is_open = true;
    }

    private void Set_Texture(bool is_nor)
    {
        T_child.renderer.material.color = ChangeTexture(is_nor);
    }
}
