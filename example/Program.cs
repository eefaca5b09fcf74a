using System;

public static class Program {
  // Arguments: the screen's width and height (960 640 when none are given). Each line of standard
  // input is one frame; each frame prints what the HUD shows.
  public static void Main( string[] args ) {
    Scene scene = args.Length == 0 ? new Scene( 960, 640 ) : new Scene( int.Parse( args[0] ), int.Parse( args[1] ) );
    string line;
    while( ( line = Console.ReadLine() ) != null )
      Console.WriteLine( scene.Frame( line ) );
  }
}
