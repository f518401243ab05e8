using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the shared materials and rebuilds the textures of queued parts and accessories, one a
/// frame: the diffuse map from the pattern's channel map, colours and AO map, and the normal map
/// from its detail map.
/// </summary>
public class MaterialMenager : MonoBehaviour {

	public List<DressParts> listForGenerateTextures = new List<DressParts> ();

	void Awake () {
		GlobalVariables.materials = new Dictionary<string, Material> ();
		foreach (string name in new string[]{"WrongPosition", "WrongPosChangeColor", "Background", "MaterialForSliderModels", "MaterialForSliderModelsCullOff", "RhinestoneShader"}) {
			GlobalVariables.materials [name] = Resources.Load<Material> ("Materials/" + name);
		}
	}

	void Update () {
		if (listForGenerateTextures.Count == 0) {
			return;
		}
		DressParts part = listForGenerateTextures [0];
		listForGenerateTextures.RemoveAt (0);
		if (part.refToModel == null) {
			return;
		}
		Pattern p = part.refToDressMat;
		Material mat = part.refToModel.transform.Find ("Model").GetComponent<MeshRenderer> ().material;
		if (p.generateDiffuse) {
			mat.mainTexture = CreateDiffuse (p);
		}
		if (p.generateNormal) {
			mat.EnableKeyword ("_NORMALMAP");
			mat.SetTexture ("_BumpMap", CreateNormal (p));
		}
	}

	/// <summary>
	/// Each pixel of the channel map, tiled currentTile times: red x colour 1 + green x colour 2 +
	/// blue x colour 3 (the first numOfColors colours), times the AO map.
	/// </summary>
	Texture2D CreateDiffuse (Pattern p) {
		if (p.channelMap == null) {
			p.LoadTextures ();
		}
		Texture2D map = p.channelMap;
		Texture2D ao = p.ambientOcclusionMap;
		MaterialColor[] colors = new MaterialColor[]{p.color1, p.color2, p.color3};
		Color[] pixels = new Color[map.width * map.height];
		for (int y = 0; y < map.height; y++) {
			for (int x = 0; x < map.width; x++) {
				Color channels = map.GetPixel (x * p.currentTile % map.width, y * p.currentTile % map.height);
				float[] amounts = new float[]{channels.r, channels.g, channels.b};
				Color c = new Color (0, 0, 0, 0);
				for (int i = 0; i < p.numOfColors; i++) {
					c = c + colors [i].color * amounts [i];
				}
				if (ao != null) {
					c = c * ao.GetPixel (x * ao.width / map.width, y * ao.height / map.height);
				}
				c.a = 1;
				pixels [y * map.width + x] = c;
			}
		}
		Texture2D tex = new Texture2D (map.width, map.height);
		tex.SetPixels (pixels);
		tex.Apply ();
		return tex;
	}

	/// <summary>
	/// The detail normal map tiled detailNormalMapTile times.
	/// </summary>
	Texture2D CreateNormal (Pattern p) {
		if (p.detailMap.detailNormalMap == null) {
			p.detailMap.LoadTextures ();
		}
		Texture2D map = p.detailMap.detailNormalMap;
		int tile = Mathf.Abs (p.detailMap.detailNormalMapTile);
		Color[] pixels = new Color[map.width * map.height];
		for (int y = 0; y < map.height; y++) {
			for (int x = 0; x < map.width; x++) {
				pixels [y * map.width + x] = map.GetPixel (x * tile % map.width, y * tile % map.height);
			}
		}
		Texture2D tex = new Texture2D (map.width, map.height);
		tex.SetPixels (pixels);
		tex.Apply ();
		return tex;
	}
}
