/// <summary>
/// A Body with nothing added, so it keeps Body's possessable Start.
/// </summary>
public class Animal : Body {
}
