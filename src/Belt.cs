/// <summary>
/// A belt from the catalogue, with only what DressParts gives it.
/// </summary>
public class Belt : DressParts {
}
