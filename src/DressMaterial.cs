using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// A detail map: the normal map that gives the fabric its surface, with its strength and tiling.
/// </summary>
public class DressMaterial {

	[XmlAttribute] public int id;
	[XmlAttribute] public string name;
	[XmlAttribute] public bool unlocked;
	[XmlIgnore] public Texture2D detailNormalMap;
	public float intensity;
	public int detailNormalMapTile;
	public float smoothness;
	public Color specularColor;

	public void LoadTextures () {
		detailNormalMap = Resources.Load<Texture2D> ("DetailMaps/" + name);
	}

	public void SetValues (DressMaterial other) {
		id = other.id;
		name = other.name;
		unlocked = other.unlocked;
		detailNormalMap = other.detailNormalMap;
		intensity = other.intensity;
		detailNormalMapTile = other.detailNormalMapTile;
		smoothness = other.smoothness;
		specularColor = other.specularColor;
	}
}
