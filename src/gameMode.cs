/// <summary>
/// The game's two modes; selection and orders act only in Planning.
/// </summary>
public enum gameMode
{
    Planning,
    Building
}
