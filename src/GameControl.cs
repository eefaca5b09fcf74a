using UnityEngine;

// The mission state that the HUD reads; the gameplay that changes it is not part of this program.
public class GameControl : MonoBehaviour {
  public PlayerControl playerControl;
  public bool missionStarted;
  public bool missionOver;
  public bool paused;
  public bool showTotalGems;
  public float missionGoalClock;
  public float missionScore;
  public float missionTime;
  public int missionStar;
  public int missionGem;
  public string powerupIcon = "";
}
