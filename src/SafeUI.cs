/*
 * Safe code panel: Confirm compares the typed text with code, and on a match Reward records the
 * safe as open, hides the safe interactable and closes the panel. Start calls Reward again when
 * the safe was already opened, so the safe stays hidden when the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;

public class SafeUI : MonoBehaviour
{
    public string code = "1337";
    public InputField field;
    public UIInteractable safe;
    public GameObject ui;

    public void Start()
    {
        if (PlayerInfo.Instance.safeOpened)
        {
            Reward();
        }
    }

    public void Confirm()
    {
        Debug.Log(field.text + " " + code);
        if (field.text == code)
        {
            Reward();
        }
    }

    public void Reward()
    {
        GetComponent<AudioSource>().Play();
        PlayerInfo.Instance.safeOpened = true;
        safe.gameObject.SetActive(false);
        PlayerInfo.Instance.currentInteractable = null;
        Exit();
    }

    public void Exit()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().occupied = false;
        ui.SetActive(false);
    }
}
