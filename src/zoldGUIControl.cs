/*
 * Drives an in-game HUD built from TextMesh fields. Start finds the GameControl, and Start must
 * run before Update because Update dereferences gameControl and pauseOffset every frame. Each
 * frame Update reads mission and player state and rewrites only the texts whose value changed. It
 * pops each changed element to a larger scale, and that element then shrinks back frame by frame.
 * The whole HUD is hidden while the mission has not started, is over or is paused. A click in the
 * pause corner sends "ChangeMenu" with "Pause" to the MenuControl object.
 */
using UnityEngine;

[System.Serializable]
public class zoldGUIControl : MonoBehaviour {
  public TextMesh pauseGUI;
  public TextMesh healthGUI;
  public TextMesh gemGUI;
  public TextMesh gemIconGUI;
  public TextMesh boostGUI;
  public TextMesh x2GUI;
  public TextMesh starGUI;
  public TextMesh scoreGUI;
  public TextMesh timeGUI;
  public TextMesh goalGUI;
  public TextMesh powerupGUI;
  public bool pauseRight = true;
  
  GameControl gameControl;
  TextMesh textMesh;
  
  float unlockTime;
  Vector3 unlockStartPos;
  int unlockLast;
  int unlockYincr;
  int lastBoost;

  Vector2 screenScale;
  float screenRatio = 1.5f;
  Vector2 pauseOffset;
  string boostChar;
  string gemChar;
  string tempText = "";
  int lastGem;
  int lastDist;
  int lastHealth = -1;
  int lastTime;
  bool isHidden;
  int lastGoal = -1;
  GameObject menuGO;

	// Use this for initialization
	public virtual void Start () {
    // A GameControl must exist when Start runs, since nothing later checks gameControl for null.
    gameControl = ( GameControl ) FindObjectOfType( typeof( GameControl ) );
    // Scale is measured against a 960x640 base. For example, 1920x1080 gives (2, 1.6875).
    screenScale = new Vector2( Screen.width / 960f, Screen.height / 640f );
    screenRatio = Screen.width * 1f / Screen.height;
    // The larger axis wins, so at 1920x1080 the pause corner is 120 pixels in from each edge,
    // giving pauseOffset (1800, 960).
    float screenScaleBoth = Mathf.Max( screenScale.x, screenScale.y );

    if( pauseRight )
      pauseOffset = new Vector2( Screen.width - 60 * screenScaleBoth, Screen.height - 60 * screenScaleBoth );
    else//pause left
      pauseOffset = new Vector2( 60 * screenScaleBoth, Screen.height - 60 * screenScaleBoth );

    menuGO = GameObject.Find( "MenuControl" );
	}

  public virtual void HideAll( bool hideThem ) {
    // Comparing against isHidden makes repeated calls with the same value do nothing.
    if( hideThem == isHidden )
      return;

    if( hideThem ) {
      gameObject.SetActiveRecursively( false );
      // All children are deactivated, then this object alone is switched back on, so Update keeps
      // running and can unhide the HUD later.
      gameObject.active = true;
    } else {
      gameObject.SetActiveRecursively( true );
      // The timer stays off whenever missionGoalClock is 0.
      if( gameControl.missionGoalClock == 0 && timeGUI )
        timeGUI.gameObject.active = false;
    }

    isHidden = hideThem;
  }

  public virtual void ShowPauseMenu() {
    if( menuGO )
      menuGO.SendMessage( "ChangeMenu", "Pause", SendMessageOptions.DontRequireReceiver );
  }
	
	// Update is called once per frame
	public virtual void Update () {
    // tempText is scratch space that each HUD element below overwrites in turn.
    tempText = "";

    if( !gameControl.missionStarted || gameControl.missionOver || gameControl.paused ) {
      HideAll( true );
      return;
    }
    if( isHidden )
      HideAll( false );

    //pause check
    if( pauseGUI && Input.GetMouseButtonDown( 0 ) ) {
      if( pauseRight ) {
        // Input.mousePosition counts pixels from the bottom-left, so y above pauseOffset.y means
        // the top strip.
        if( Input.mousePosition.x > pauseOffset.x )
          if( Input.mousePosition.y > pauseOffset.y )
                   ShowPauseMenu();
      } else {
        if( Input.mousePosition.x < pauseOffset.x )
          if( Input.mousePosition.y > pauseOffset.y )
            ShowPauseMenu();
      }
    }
    
    //powerup    
    if( powerupGUI ) {
      tempText = gameControl.powerupIcon;
      if( gameControl.missionOver )
        tempText = "";
      // The scale jumps only when the text actually changes, not every frame.
      if( tempText != powerupGUI.text ) {
        powerupGUI.text = tempText;
        powerupGUI.transform.localScale = new Vector3( 2.5f, 2.5f, 2.5f );
      }
      // Shrinking by 1% per frame depends on frame rate. From 2.5 it takes about 23 frames to drop
      // below 2.
      if( powerupGUI.transform.localScale.x > 2f )
        powerupGUI.transform.localScale *= 0.99f;
    }
    
    //x2
    if( x2GUI ) {
      tempText = "";
      if( gameControl.playerControl.x2 > 0 )
        tempText = "b";
      if( gameControl.missionOver )
        tempText = "";

      if( tempText != x2GUI.text ) {
        x2GUI.text = tempText;
        x2GUI.transform.localScale = new Vector3( 1.5f, 1.5f, 1.5f );
      }

      if( x2GUI.transform.localScale.x > 1f )
        x2GUI.transform.localScale *= 0.99f;
    }
    
    //health
    if( healthGUI ) {
      // lastHealth starts at -1, so the first visible frame always builds the row.
      if( gameControl.playerControl.health != lastHealth ) {
        tempText = "";
        // The row is built from maxHealth down to 1. For example, maxHealth 3 and health 2 give "g
        // h h ".
        for( int i = gameControl.playerControl.maxHealth; i > 0; i-- ) {
          if( gameControl.playerControl.health >= i )
            tempText += "h ";
          else
            tempText += "g ";
        }
        healthGUI.text = tempText;
        healthGUI.transform.localScale = new Vector3( 1.5f, 1.5f, 1.5f );
        lastHealth = gameControl.playerControl.health;
      }
      if( healthGUI.transform.localScale.x > 1f )
        healthGUI.transform.localScale *= 0.99f;

    }
    
      //boost
    if( boostGUI ) {
      if( gameControl.playerControl.boost > 0 )
        tempText = boostChar + " " + Mathf.Round( gameControl.playerControl.boost );
      else
        tempText = "";
      if( tempText != boostGUI.text ) {
        boostGUI.text = tempText;
        // The pulse fires only on a jump of more than 5. For example, lastBoost 10 and boost 16.2
        // differ by 6.2 and trigger it.
        if( Mathf.Abs( lastBoost - gameControl.playerControl.boost ) > 5 )
          boostGUI.transform.localScale = new Vector3( 1.5f, 1.5f, 1.5f );
        lastBoost = ( int ) gameControl.playerControl.boost;
      }
      if( boostGUI.transform.localScale.x > 1f )
        boostGUI.transform.localScale *= 0.99f;

    }
    
      //star
    if( starGUI ) {
      tempText = "";
      // Only the values 1 to 3 produce text; any other value leaves the text empty.
      if( gameControl.missionStar == 1 )
        tempText = "i i j";
      if( gameControl.missionStar == 2 )
        tempText = "i j j";
      if( gameControl.missionStar == 3 )
        tempText = "j j j";
      if( gameControl.missionOver )
        tempText = "";
      if( tempText != starGUI.text ) {
        starGUI.text = tempText;
        starGUI.transform.localScale = new Vector3( 1.5f, 1.5f, 1.5f );
      }

      if( starGUI.transform.localScale.x > 1f )
        starGUI.transform.localScale *= 0.99f;
    }
    
      //dist
    if( scoreGUI ) {
      int tInt = ( int ) gameControl.missionScore;
      // lastDist starts at 0, so a score of 0 is never written on the first frames.
      if( lastDist != tInt ) {
        scoreGUI.text = tInt.ToString();
        lastDist = tInt;
      }
    }
    
      //time
    if( timeGUI ) {
      if( timeGUI.transform.localScale.x > 1f )
        timeGUI.transform.localScale -= Time.deltaTime * new Vector3( 1, 1, 1 );

      int tInt = ( int ) Mathf.Round( gameControl.missionTime );

      if( lastTime != tInt ) {
        if( gameControl.missionTime < 0 ) {
          // A negative time is clamped to zero inside GameControl itself, not just on screen.
          gameControl.missionTime = 0f;
          tInt = 0;
        }
        // The pulse fires only on a drop of 2 or more in one change. A normal one-second countdown
        // does not trigger it, and neither does the first positive reading, since lastTime starts
        // at 0.
        if( lastTime - tInt >= 2 ) {
          timeGUI.transform.localScale = new Vector3( 2, 2, 2 );
        }
        lastTime = tInt;
        timeGUI.text = tInt.ToString();
      }
    }
    
      //gems
    if( gemGUI ) {
      if( gemIconGUI )
      if( gemIconGUI.transform.localScale.x > 1f )
        gemIconGUI.transform.localScale -= Time.deltaTime * new Vector3( 1, 1, 1 );

      // lastGem starts at 0, so the gem text stays as authored until the first gem is counted.
      if( lastGem != gameControl.missionGem ) {
        // When showTotalGems is set, the saved playerData gems are added to the mission count.
        if( gameControl.showTotalGems )
          tempText = ( gameControl.missionGem + gameControl.playerControl.playerData.gems ).ToString();
        else {
          tempText = gameControl.missionGem.ToString();
        }
        lastGem = gameControl.missionGem;
        gemGUI.text = tempText;
        if( gemIconGUI ) {
          gemIconGUI.transform.localScale = new Vector3( 1.25f, 1.25f, 1.25f );
        }
      }
    }
  }

	public virtual void Main() { }
}
