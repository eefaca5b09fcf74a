using UnityEngine;

// Receives the HUD's pause tap through SendMessage.
public class MenuControl : MonoBehaviour {
  public string currentMenu = "";

  public virtual void ChangeMenu( string menu ) {
    currentMenu = menu;
  }
}
