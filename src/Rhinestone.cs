public class Rhinestone : DressParts {

	public Rhinestone () {
		isDressPart = false;
	}
}
