using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// The material of a part or accessory: a channel map whose red, green and blue channels take
/// colours 1 to 3, tiled currentTile times, with a detail map. Catalogue patterns are the choices.
/// </summary>
public class Pattern {

	[XmlAttribute] public int id;
	[XmlAttribute] public string name;
	[XmlAttribute] public bool unlocked;
	public string nameOfChannelMap;
	public int numOfColors = 1;
	public float aoIntensity = 1f;
	public int startTile = 1;
	public int currentTile = 1;
	public MaterialColor color1;
	public MaterialColor color2;
	public MaterialColor color3;
	public DressMaterial detailMap = new DressMaterial ();
	public int idOfAccessory = -1;
	[XmlIgnore] public bool generateDiffuse;
	[XmlIgnore] public bool generateNormal;
	[XmlIgnore] public Texture2D channelMap;
	[XmlIgnore] public Texture2D channelMapPreview;
	[XmlIgnore] public Texture2D ambientOcclusionMap;
	[XmlIgnore] public Texture2D normalMap;

	public void LoadTextures () {
		channelMap = Resources.Load<Texture2D> ("Patterns/" + nameOfChannelMap);
		channelMapPreview = Resources.Load<Texture2D> ("Patterns/Preview/" + nameOfChannelMap);
	}

	/// <summary>
	/// Copies another pattern; the detail map is copied into this pattern's own DressMaterial.
	/// </summary>
	public void SetValues (Pattern other) {
		id = other.id;
		name = other.name;
		unlocked = other.unlocked;
		nameOfChannelMap = other.nameOfChannelMap;
		numOfColors = other.numOfColors;
		aoIntensity = other.aoIntensity;
		startTile = other.startTile;
		currentTile = other.currentTile;
		color1 = other.color1;
		color2 = other.color2;
		color3 = other.color3;
		detailMap = new DressMaterial ();
		detailMap.SetValues (other.detailMap);
		idOfAccessory = other.idOfAccessory;
		generateDiffuse = other.generateDiffuse;
		generateNormal = other.generateNormal;
		channelMap = other.channelMap;
		channelMapPreview = other.channelMapPreview;
		ambientOcclusionMap = other.ambientOcclusionMap;
		normalMap = other.normalMap;
	}
}
