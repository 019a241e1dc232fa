/// <summary>
/// Integer codes stored in Sound.type to tell the four sound kinds apart.
/// </summary>
public class SoundType {

  public const int BGM = 1;
  public const int SE = 2;
  public const int JINGLE = 3;
  public const int VOICE = 4;
}
