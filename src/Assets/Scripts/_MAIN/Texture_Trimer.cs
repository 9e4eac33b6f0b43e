/*
 * Center-crops a texture to a height/width ratio of 0.62. Ratios from 0.55 to 0.78 are returned
 * unchanged. Wider images lose columns on both sides and taller images lose rows. The pixels
 * travel as packed-RGB int arrays made by IMGPRO_texture2D_convertor.
 */
using UnityEngine;

public class Texture_Trimer : MonoBehaviour {

	/// <summary>
	/// Start_trim the inimg (UnityEngine.Texture2D) 
	/// </summary>
	/// <param name="inimg">Inimg.</param>
	public Texture2D Start_trim(Texture2D inimg){

		print ("torrotia: " +inimg.height);
		print ("torrotia: " +inimg.width);
		Texture2D result_tex = null;

		int base_Height = inimg.height;
		int base_width = inimg.width;

		float sampleSize = (float)base_Height /(float)base_width;
		
		if (sampleSize >= (0.55) && sampleSize <= (0.78)) {
			return inimg;
		}

		IMGPRO_texture2D_convertor converter = new IMGPRO_texture2D_convertor();
		int[,] image_int = converter.Texture2D_to_IntArray(inimg);

		if(sampleSize<0.55){
			// For example, a height of 620 gives 620*10/6.2 = 1000 columns.
			int result_widthSize =  (int)(base_Height * 10 / 6.2f);
			image_int = trim_width(image_int,base_Height,base_width);
			
			Texture2D result_image = converter.intArray_to_Texture2D(image_int,base_Height,result_widthSize);
			// Apply uploads the pixels written by SetPixels so the texture shows them.
			result_image.Apply ();

			return result_image;
		}
		else{
			// For example, a width of 1000 gives 1000*6.2/10 = 620 rows.
			int result_heightSize = (int)(base_width * 6.2f / 10f);
			image_int = trim_heigh(image_int,base_Height,base_width);
			
			Texture2D result_image = converter.intArray_to_Texture2D(image_int,result_heightSize,base_width);
			result_image.Apply();
			return result_image;
		}


	}

	private int[,] trim_width(int[,] in_img, int height, int width){
		int result_widthSize = (int)(height * 10 / 6.2f);
		int[,] out_map = new int[height , result_widthSize];

		// The window is centred on the middle column. For example, width 1600 and result 1000 give
		// x=300 and y=1300, so columns 300 to 1299 are copied.
		int x = width/2 - result_widthSize/2;
		int y = width/2 + result_widthSize/2;
		for (int row = 0; row < height; row++)
		{
			for (int col = x; col < y; col++)
			{

				out_map[row, col-x] = in_img[row, col];
			}
		}


		return out_map;
	}

	private int[,] trim_heigh(int[,] in_img, int height, int width){
		int result_heightSize = (int)(width * 6.2f / 10f);
		int[,] out_map = new int[result_heightSize , width];
		
		// The same centring is applied to rows: x is the first row kept and y is one past the
		// last.
		int x = height/2 - result_heightSize/2;
		int y = height/2 + result_heightSize/2;
		for (int row = x ; row < y ; row++)
		{
			for (int col = 0 ; col < width; col++)
			{
				out_map[row-x, col] = in_img[row, col];
			}
		}
		
		
		return out_map;

	}


}
