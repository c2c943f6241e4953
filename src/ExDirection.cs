/// <summary>The direction a width tween grows in.</summary>
public enum ExDirection
{
    Left,
    Right,
}
