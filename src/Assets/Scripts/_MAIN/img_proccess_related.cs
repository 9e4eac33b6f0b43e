using UnityEngine;
using System;

/// <summary>
/// Converts between Texture2D and arrays indexed by row, then column. Row 0 is the bottom row,
/// because GetPixels returns rows from the bottom up.
/// </summary>
public class IMGPRO_texture2D_convertor  {

	/// <summary>
	/// Texture2D to byte es3 image.
	/// </summary>
	/// <returns>The byte es3 image.</returns>
	/// <param name="inTex">In tex.</param>
	public byte[,,] Texture2D_to_byteArray( Texture2D inTex){
		
		Color[] pix = inTex.GetPixels ();
		MonoBehaviour.print ("torrotia0, color size: "+pix.Length);
		int height = inTex.height;
		MonoBehaviour.print ("torrotia1, texture height: "+height);
		int width = inTex.width;
		MonoBehaviour.print ("torrotia2, texture width: "+width);
		
		//texture2D to int array
		byte[,,] map = new byte[height, width,3];
		MonoBehaviour.print ("torrotia4");
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				// Channels are floats from 0 to 1; multiplying by 255 and casting truncates, so
				// 0.5 becomes 127.
				map[i, j,0] = (byte)(pix[i * width + j].r * 255);
				map[i, j,1] = (byte)(pix[i * width + j].g * 255);
				map[i, j,2] = (byte)(pix[i * width + j].b * 255);
			}
		}
		MonoBehaviour.print ("torrotia, finished");
		return map;
	}

	/// <summary>
	/// Texture2D to int array. compacting in an one int for 3 (0~255) colors
	/// </summary>
	/// <returns>The int array.</returns>
	/// <param name="inTex">In tex.</param>
	public int[,] Texture2D_to_IntArray( Texture2D inTex){
		
		Color[] pix = inTex.GetPixels ();
		int height = inTex.height;
		MonoBehaviour.print ("torrotia1, texture height: "+height);
		int width = inTex.width;
		MonoBehaviour.print ("torrotia2, texture width: "+width);
		
		//texture2D to int array
		int[,] map = new int[height, width];
		MonoBehaviour.print ("torrotia4");
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				byte colorR = (byte)(pix[i * width + j].r * 255);
				byte colorG = (byte)(pix[i * width + j].g * 255);
				byte colorB = (byte)(pix[i * width + j].b * 255);
				// Packs as 0xRRGGBB, so R 255, G 128, B 0 gives 0xFF8000. The top byte is always
				// zero.
				map[i,j] = ((colorR & 0xFF) << 16) |((colorG & 0xFF) << 8)|(colorB & 0xFF);
				
			}
		}
		MonoBehaviour.print ("torrotia, finished");
		return map;
	}
	/// <summary>
	/// Texture2D the int array_type2.
	/// storing type of colors are 3 rows for col
	/// </summary>
	/// <returns>The int array_type2.</returns>
	/// <param name="inTex">In tex.</param>
	public int[,] Texture2D_to_IntArray_type2( Texture2D inTex){
		
		Color[] pix = inTex.GetPixels ();
		int height = inTex.height;
		MonoBehaviour.print ("torrotia1, texture height: "+height);
		int width = inTex.width;
		MonoBehaviour.print ("torrotia2, texture width: "+width);
		
		//texture2D to int array
		int[,] map = new int[height*width, 3];
		MonoBehaviour.print ("torrotia4");
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j < width; j++)
			{
				byte colorR = (byte)(pix[i * width + j].r * 255);
				byte colorG = (byte)(pix[i * width + j].g * 255);
				byte colorB = (byte)(pix[i * width + j].b * 255);
				map[i*width+j,0] = colorR;
				map[i*width+j,1] = colorG;
				map[i*width+j,2] = colorB;
				
			}
		}
		MonoBehaviour.print ("torrotia, finished");
		return map;
	}

	/// <summary>
	/// Int array to texture converting.
	/// compacting in an one int for 3 (0~255) colors
	/// </summary>
	/// <returns>The array_ to_ tex ture2 d.</returns>
	/// <param name="array">Array.</param>
	/// <param name="height">Height.</param>
	/// <param name="width">Width.</param>
	public Texture2D intArray_to_Texture2D(int[,] array,int height,int width)
	{
		Color[] color_arry = new Color[ height * width ];
		// Texture2D takes width first. The array must be at least height by width.
		Texture2D tex = new Texture2D(width , height);

		for (int i = 0; i < height; i++) {
			for (int j = 0; j< width ; j++) {
				// Color is a struct that starts with zero alpha, so alpha is set to 1 to keep the
				// pixels opaque.
				color_arry [i*width + j].a = 1;
				
				// The byte casts keep only the low 8 bits of each shift, which undoes the packing
				// in Texture2D_to_IntArray.
				byte colorR = (byte)(array[i,j] >> 16);
				byte colorG = (byte)(array[i,j] >> 8);
				byte colorB = (byte)(array[i,j]);

				color_arry[i * width + j].r = colorR/255f;
				color_arry[i * width + j].g = colorG/255f;
				color_arry[i * width + j].b = colorB/255f;
				
			}
		}
		// Only SetPixels is called here; the caller must call Apply before the texture is drawn.
		tex.SetPixels (color_arry);
		
		return tex;
	}

	/// <summary>
	/// Texture from storing type of colors as 3 rows for col
	/// </summary>
	/// <returns>The array type2_ to_ tex ture2 d.</returns>
	/// <param name="array">Array.</param>
	/// <param name="height">Height.</param>
	/// <param name="width">Width.</param>
	public Texture2D intArrayType2_to_Texture2D(int[,] array,int height,int width)
	{
		Color[] color_arry = new Color[ height * width ];
		Texture2D tex = new Texture2D(width , height);
		
		for (int i = 0; i < height; i++) {
			for (int j = 0; j< width ; j++) {
				color_arry [i*width + j].a = 1;
				
				// Expects the layout from Texture2D_to_IntArray_type2. Values above 255 wrap in
				// the byte cast.
				byte colorR = (byte)array[i*width+j,0];
				byte colorG = (byte)array[i*width+j,1];
				byte colorB = (byte)array[i*width+j,2];
				
				color_arry[i * width + j].r = colorR/255f;
				color_arry[i * width + j].g = colorG/255f;
				color_arry[i * width + j].b = colorB/255f;
				
			}
		}
		tex.SetPixels (color_arry);
		
		return tex;
	}

	/// <summary>
	/// Texture from 3d array (color images).
	/// </summary>
	/// <returns>The array_ to_ tex ture2 d.</returns>
	/// <param name="array">Array.</param>
	/// <param name="height">Height.</param>
	/// <param name="width">Width.</param>
	public Texture2D byteArray_to_Texture2D(byte[,,] array,int height,int width)
	{
		Color[] color_arry = new Color[height * width];
		Texture2D tex = new Texture2D(width , height);
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j< width ; j++)
			{
				
				color_arry[ i*width + j ].a = 1;
				color_arry[ i*width + j ].r = array[i,j,0]/255f;
				color_arry[ i*width + j ].g = array[i,j,1]/255f;
				color_arry[ i*width + j ].b = array[i,j,2]/255f;
				
			}
		}
		tex.SetPixels(color_arry);
		return tex;
	}

	/// <summary>
	/// Texture from 2d array (gray image).
	/// </summary>
	/// <returns>The array_ to_ tex ture2 d.</returns>
	/// <param name="array">Array.</param>
	/// <param name="height">Height.</param>
	/// <param name="width">Width.</param>
	public Texture2D byteArray_to_Texture2D(byte[,] array,int height,int width)
	{
		Color[] color_arry = new Color[height * width];
		Texture2D tex = new Texture2D(width , height);
		for (int i = 0; i < height; i++)
		{
			for (int j = 0; j< width ; j++)
			{
				color_arry[i * width + j].a = 1;
				// Gray values go to all three channels alike.
				color_arry[i * width + j].r = color_arry[i * width + j].g = color_arry[i * width + j].b =array[i,j]/255f;
				
			}
		}
		tex.SetPixels(color_arry);
		return tex;
	}
}
