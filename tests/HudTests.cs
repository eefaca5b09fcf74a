/*
 * Checks the HUD through Scene frames on a 960 by 640 screen: which texts show as the mission
 * starts, pauses and ends, where a tap opens the pause menu, and each readout's text and scale.
 * Most tests begin with Started.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine stand-in's scene, screen and input are static.
public class HudTests {
  /// <summary>
  /// Starting the mission in the first frame means the HUD's one-time Start already sees it
  /// running.
  /// </summary>
  static Scene Started( string line ) {
    Scene scene = new Scene( 960, 640 );
    scene.Frame( "missionStarted=true " + line );
    return scene;
  }

  [Fact]
  public void HidesEverythingOutsideActivePlay() {
    Scene scene = new Scene( 960, 640 );
    // Each pair is a frame and whether every text should be hidden; a shown text puts a quote mark
    // into the output.
    var frames = new[] { ( "missionGoalClock=60", true ), ( "missionStarted=true", false ), ( "paused=true", true ), ( "paused=false", false ), ( "missionOver=true", true ) };
    foreach( var ( line, hidden ) in frames ) {
      Assert.Equal( hidden, !scene.Frame( line ).Contains( '"' ) );
      Assert.True( scene.hud.gameObject.active );
    }
    // With the mission resumed and the goal clock at 0, the score shows but the clock text stays
    // hidden.
    Assert.Contains( "| scoreGUI \"", scene.Frame( "missionOver=false missionGoalClock=0" ) );
    Assert.False( scene.hud.timeGUI.gameObject.active );
  }

  /// <summary>
  /// A tap at 950,630 opens Pause; one at 10,630 does so only when pauseRight=false.
  /// </summary>
  [Theory]
  [InlineData( "click=950,630", "Pause" )]
  [InlineData( "click=10,630", "" )]
  [InlineData( "pauseRight=false click=10,630", "Pause" )]
  public void PauseTapInTopCorner( string line, string menu ) {
    Assert.Equal( menu, Started( line ).menuControl.currentMenu );
  }

  [Fact]
  public void PowerupAndX2() {
    zoldGUIControl hud = Started( "powerupIcon=d x2=3" ).hud;
    Assert.Equal( "d", hud.powerupGUI.text );
    Assert.InRange( hud.powerupGUI.transform.localScale.x, 2.4f, 2.5f );
    Assert.Equal( "b", hud.x2GUI.text );
  }

  [Fact]
  public void HealthRow() {
    Assert.Equal( "g g h ", Started( "maxHealth=3 health=1" ).hud.healthGUI.text );
  }

  [Fact]
  public void BoostPulsesOnlyOnJumps() {
    // Going from 0 to 40 should pulse the text past 1.4; the fall to 35 only lets it shrink.
    Scene scene = Started( "boost=40" );
    TextMesh boost = scene.hud.boostGUI;
    Assert.Equal( " 40", boost.text );
    float pulsed = boost.transform.localScale.x;
    Assert.True( pulsed > 1.4f );
    scene.Frame( "boost=35" );
    Assert.Equal( " 35", boost.text );
    Assert.True( boost.transform.localScale.x < pulsed );
  }

  [Theory]
  [InlineData( 1, "i i j" )]
  [InlineData( 2, "i j j" )]
  [InlineData( 3, "j j j" )]
  [InlineData( 4, "" )]
  public void Stars( int stars, string text ) {
    Assert.Equal( text, Started( "missionStar=" + stars ).hud.starGUI.text );
  }

  [Fact]
  public void ScoreIsWholePart() {
    Assert.Equal( "12", Started( "missionScore=12.7" ).hud.scoreGUI.text );
  }

  [Fact]
  public void ClockRoundsPulsesAndClamps() {
    // 29.6 shows as 30; the scale is 1 at 29 and 2 at 27; -3 shows as 0 and is written back as 0.
    Scene scene = Started( "missionTime=29.6" );
    TextMesh time = scene.hud.timeGUI;
    Assert.Equal( "30", time.text );
    scene.Frame( "missionTime=29" );
    Assert.Equal( 1f, time.transform.localScale.x );
    scene.Frame( "missionTime=27" );
    Assert.Equal( 2f, time.transform.localScale.x );
    scene.Frame( "missionTime=-3" );
    Assert.Equal( "0", time.text );
    Assert.Equal( 0f, scene.gameControl.missionTime );
  }

  [Fact]
  public void GemsCountMissionOrTotal() {
    Scene scene = Started( "missionGem=2" );
    Assert.Equal( "2", scene.hud.gemGUI.text );
    // The total is gems plus missionGem, 5 + 3 = 8, and this change sets the icon scale to 1.25.
    scene.Frame( "showTotalGems=true gems=5 missionGem=3" );
    Assert.Equal( "8", scene.hud.gemGUI.text );
    Assert.Equal( 1.25f, scene.hud.gemIconGUI.transform.localScale.x );
    scene.Frame( "" );
    Assert.True( scene.hud.gemIconGUI.transform.localScale.x < 1.25f );
  }
}
