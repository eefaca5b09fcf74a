// A plain stand-in for the Unity engine, which is a host program and is not rebuilt here. It holds
// only what the game's scripts and the example host call: objects, components, a scene to find
// them in, and the screen, input and time values that the host sets. No rendering, no physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
  public class Object {
    // As in Unity, a missing object tests as false.
    public static implicit operator bool( Object o ) {
      return !ReferenceEquals( o, null );
    }

    public static Object FindObjectOfType( Type type ) {
      foreach( GameObject go in GameObject.scene )
        if( go.active )
          foreach( Component c in go.components )
            if( type.IsInstanceOfType( c ) )
              return c;
      return null;
    }
  }

  public class Component : Object {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
  }

  public class MonoBehaviour : Component { }

  public class Transform : Component {
    public Vector3 localScale = new Vector3( 1, 1, 1 );
    public List<Transform> children = new List<Transform>();

    public void SetParent( Transform parent ) {
      parent.children.Add( this );
    }
  }

  public class TextMesh : Component {
    public string text = "";
  }

  public enum SendMessageOptions { DontRequireReceiver }

  public class GameObject : Object {
    // The objects of the scene now loaded; the host starts a new scene with NewScene.
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public string name;
    public bool active = true;
    public Transform transform;

    public static void NewScene() {
      scene = new List<GameObject>();
    }

    public GameObject( string name ) {
      this.name = name;
      transform = AddComponent<Transform>();
      scene.Add( this );
    }

    public T AddComponent<T>() where T : Component, new() {
      T c = new T();
      c.gameObject = this;
      components.Add( c );
      return c;
    }

    public static GameObject Find( string name ) {
      return scene.Find( go => go.active && go.name == name );
    }

    public void SetActiveRecursively( bool state ) {
      active = state;
      foreach( Transform child in transform.children )
        child.gameObject.SetActiveRecursively( state );
    }

    public void SendMessage( string methodName, object value, SendMessageOptions options ) {
      foreach( Component c in components ) {
        MethodInfo method = c.GetType().GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
        if( method != null )
          method.Invoke( c, new object[] { value } );
      }
    }
  }

  public struct Vector2 {
    public float x, y;
    public Vector2( float x, float y ) { this.x = x; this.y = y; }
  }

  public struct Vector3 {
    public float x, y, z;
    public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator *( Vector3 v, float f ) { return new Vector3( v.x * f, v.y * f, v.z * f ); }
    public static Vector3 operator *( float f, Vector3 v ) { return v * f; }
    public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
  }

  public static class Mathf {
    public static float Max( float a, float b ) { return Math.Max( a, b ); }
    public static float Round( float f ) { return ( float ) Math.Round( f ); }
    public static float Abs( float f ) { return Math.Abs( f ); }
  }

  // Set by the host.
  public static class Screen {
    public static int width, height;
  }

  public static class Input {
    public static Vector3 mousePosition;
    // Whether the left button went down this frame.
    public static bool leftButtonDown;

    public static bool GetMouseButtonDown( int button ) {
      return button == 0 && leftButtonDown;
    }
  }

  public static class Time {
    public static float deltaTime;
  }
}
