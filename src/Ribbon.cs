public class Ribbon : DressParts {

	public Ribbon () {
		isDressPart = false;
	}
}
