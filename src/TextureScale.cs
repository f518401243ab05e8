using UnityEngine;
using System;

public class TextureScale {

	/// <summary>
	/// Resizes the texture's pixels to the new size, each new pixel sampled bilinearly.
	/// </summary>
	public static void Bilinear (Texture2D tex, int newWidth, int newHeight) {
		Color[] oldPixels = tex.GetPixels ();
		int width = tex.width;
		int height = tex.height;
		Color[] pixels = new Color[newWidth * newHeight];
		for (int y = 0; y < newHeight; y++) {
			float v = Math.Clamp ((y + 0.5f) * height / newHeight - 0.5f, 0, height - 1);
			int y0 = (int)v;
			int y1 = Math.Min (y0 + 1, height - 1);
			for (int x = 0; x < newWidth; x++) {
				float u = Math.Clamp ((x + 0.5f) * width / newWidth - 0.5f, 0, width - 1);
				int x0 = (int)u;
				int x1 = Math.Min (x0 + 1, width - 1);
				Color bottom = oldPixels [y0 * width + x0] * (1 - (u - x0)) + oldPixels [y0 * width + x1] * (u - x0);
				Color top = oldPixels [y1 * width + x0] * (1 - (u - x0)) + oldPixels [y1 * width + x1] * (u - x0);
				pixels [y * newWidth + x] = bottom * (1 - (v - y0)) + top * (v - y0);
			}
		}
		tex.Reinitialize (newWidth, newHeight);
		tex.SetPixels (pixels);
		tex.Apply ();
	}
}
