using System.Collections.Generic;

/// <summary>
/// A top lists the sleeves that fit it; a top with empty lists has no sleeves.
/// </summary>
public class DressTop : DressParts {

	public List<Sleeve> listLeftSleeves = new List<Sleeve> ();
	public List<Sleeve> listRightSleeves = new List<Sleeve> ();
	public List<Sleeve> listLeftSleevesWithNative;
	public List<Sleeve> listRightSleevesWithNative;
}
