/*
 * One catalogue colour, with id, name and unlocked read as XML attributes.
 */
using UnityEngine;
using System.Xml.Serialization;

public class MaterialColor {

	[XmlAttribute] public int id;
	[XmlAttribute] public string name;
	[XmlAttribute] public bool unlocked;
	public Color color;
}
