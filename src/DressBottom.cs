/// <summary>
/// A dress bottom from the catalogue, with only what DressParts gives it.
/// </summary>
public class DressBottom : DressParts {
}
