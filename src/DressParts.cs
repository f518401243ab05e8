using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A part of the dress, or a ribbon or rhinestone, from the catalogue: its models, its maps and the
/// material (a Pattern) it is drawn with.
/// </summary>
public class DressParts {

	[XmlAttribute] public int id;
	[XmlAttribute] public string name;
	[XmlAttribute] public bool unlocked;
	[XmlIgnore] public bool isDressPart = true;
	[XmlIgnore] public GameObject refToModel;
	[XmlIgnore] public GameObject refToThumbModel;
	[XmlIgnore] public Texture2D ambientOcclusionMap;
	[XmlIgnore] public Texture2D normalMap;
	[XmlIgnore] public Pattern refToDressMat;

	/// <summary>
	/// Gives the part the default material: the start pattern and detail map, and the start colour
	/// (the start colour of rhinestones for a rhinestone) in all three channels.
	/// </summary>
	public void ResetMaterial () {
		Pattern p = new Pattern ();
		p.SetValues (GlobalVariables.listOfPatterns [GlobalVariables.startPatternId]);
		MaterialColor color = this is Rhinestone ? GlobalVariables.listOfColorsForAccessories [GlobalVariables.startColorOfRhinestones] : GlobalVariables.listOfColors [GlobalVariables.startColorId];
		p.color1 = color;
		p.color2 = color;
		p.color3 = color;
		p.detailMap.SetValues (GlobalVariables.listOfDetailMaps [GlobalVariables.startDetailMaterial]);
		p.generateDiffuse = true;
		p.generateNormal = true;
		SetRefToDressMaterial (p);
	}

	public void LoadTextures_AO_N () {
		ambientOcclusionMap = Resources.Load<Texture2D> ("AO/" + name);
		normalMap = Resources.Load<Texture2D> ("Normal/" + name);
	}

	/// <summary>
	/// Stores the pattern with the part's maps and queues the part, so MaterialMenager rebuilds its
	/// textures.
	/// </summary>
	public virtual void SetRefToDressMaterial (Pattern p) {
		LoadTextures_AO_N ();
		p.ambientOcclusionMap = ambientOcclusionMap;
		p.normalMap = normalMap;
		refToDressMat = p;
		QueueForTextures ();
	}

	protected void QueueForTextures () {
		List<DressParts> queue = GameObject.Find ("ScriptsHolder").GetComponent<MaterialMenager> ().listForGenerateTextures;
		if (!queue.Contains (this)) {
			queue.Add (this);
		}
	}
}
