public class Sleeve : DressParts {
}
