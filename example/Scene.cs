/*
 * Builds a scene of game, player, menu and HUD objects and drives the HUD one frame per input
 * line. Each pair in the line is written by reflection into the first public field with that name,
 * a click sets the mouse position and a one-frame button press, and then the HUD updates. The
 * returned string gives the current menu and, for each TextMesh field of the HUD, its text and x
 * scale or the word hidden.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// Plays the engine's part: builds the scene that the HUD expects and runs its frames.
public class Scene {
  public GameControl gameControl;
  public PlayerControl playerControl;
  public MenuControl menuControl;
  public zoldGUIControl hud;
  bool started;

  public Scene( int width, int height ) {
    GameObject.NewScene();
    Screen.width = width;
    Screen.height = height;
    // A fixed step of 1/60 s per frame makes any timed scaling repeat exactly from run to run.
    Time.deltaTime = 1 / 60f;
    gameControl = new GameObject( "GameControl" ).AddComponent<GameControl>();
    playerControl = new GameObject( "Player" ).AddComponent<PlayerControl>();
    gameControl.playerControl = playerControl;
    menuControl = new GameObject( "MenuControl" ).AddComponent<MenuControl>();
    hud = new GameObject( "HUD" ).AddComponent<zoldGUIControl>();
    // Each public TextMesh field of the HUD gets its own child object named after the field, so
    // each text can be hidden alone or together with the HUD.
    foreach( FieldInfo field in TextFields() ) {
      GameObject go = new GameObject( field.Name );
      go.transform.SetParent( hud.transform );
      field.SetValue( hud, go.AddComponent<TextMesh>() );
    }
  }

  static FieldInfo[] TextFields() {
    return Array.FindAll( typeof( zoldGUIControl ).GetFields(), f => f.FieldType == typeof( TextMesh ) );
  }

  // Runs one frame for a line of space-separated name=value pairs and returns what the HUD shows.
  public string Frame( string line ) {
    // Cleared before parsing so that a click lasts one frame; the mouse position keeps the last
    // click.
    Input.leftButtonDown = false;
    foreach( string pair in line.Split( ' ', StringSplitOptions.RemoveEmptyEntries ) ) {
      string[] nameValue = pair.Split( '=', 2 );
      if( nameValue[0] == "click" ) {
        string[] xy = nameValue[1].Split( ',' );
        Input.mousePosition = new Vector3( float.Parse( xy[0], CultureInfo.InvariantCulture ), float.Parse( xy[1], CultureInfo.InvariantCulture ), 0 );
        Input.leftButtonDown = true;
      } else
        Set( nameValue[0], nameValue[1] );
    }
    // Start runs only on the first frame, after that frame's values are set, so it sees them.
    if( !started ) {
      hud.Start();
      started = true;
    }
    hud.Update();
    return Shown();
  }

  void Set( string name, string value ) {
    // Searched in this order, so a name found on gameControl shadows the same name further on. For
    // example, gems=5 reaches playerData only because none of the earlier objects has a gems
    // field.
    foreach( object target in new object[] { gameControl, playerControl, playerControl.playerData, hud } ) {
      FieldInfo field = target.GetType().GetField( name );
      if( field != null ) {
        field.SetValue( target, Convert.ChangeType( value, field.FieldType, CultureInfo.InvariantCulture ) );
        return;
      }
    }
    throw new ArgumentException( "no field named " + name );
  }

  string Shown() {
    string shown = "menu: " + menuControl.currentMenu;
    foreach( FieldInfo field in TextFields() ) {
      TextMesh text = ( TextMesh ) field.GetValue( hud );
      shown += " | " + field.Name;
      // Checks each text's own object, since the HUD object can stay active while its texts are
      // hidden.
      if( text.gameObject.active )
        shown += " \"" + text.text + "\" " + text.transform.localScale.x.ToString( "0.00", CultureInfo.InvariantCulture );
      else
        shown += " hidden";
    }
    return shown;
  }
}
