/// <summary>
/// A serializable type with no fields, so it carries no data.
/// </summary>
[System.Serializable]
public class LevelInfo {
}
