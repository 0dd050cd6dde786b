/*
 * Declares which body part touches the ball, plus Vectrosity line-drawing settings for brightness,
 * visibility, line type, joins and end caps.
 */
namespace ActionLayer
{
  public enum TouchPartType
  {
    None,
    LeftFoot,
    RightFoot,
    Head
  }
}

namespace Vectrosity
{
  public enum Brightness
  {
    Fog,
    None
  }
  public enum Visibility
  {
    Dynamic,
    Static,
    Always,
    None
  }
  public enum LineType
  {
    Continuous,
    Discrete
  }
  public enum Joins
  {
    MatchTexture,
    Fill,
    Weld,
    None
  }
  public enum EndCap
  {
    Front,
    Both,
    Mirror,
    Back,
    None
  }
}
