/// <summary>
/// Holds the gem count that a gems=value pair sets.
/// </summary>
[System.Serializable]
public class PlayerData {
  public int gems;
}
