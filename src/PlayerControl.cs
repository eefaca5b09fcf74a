using UnityEngine;

// The player's values that the HUD reads.
public class PlayerControl : MonoBehaviour {
  public int health;
  public int maxHealth;
  public float boost;
  public float x2;
  public PlayerData playerData = new PlayerData();
}
