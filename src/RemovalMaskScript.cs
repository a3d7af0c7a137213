/*
 * Paints a per-pixel alpha map over a sprite. Start copies the sprite's texture into maskTexture,
 * keeping alpha when removeMask is set and zeroing it otherwise, and binds the copy as
 * _TransparencyMap. Hit positions are mapped into the sprite's texture region, where a circle of
 * removalRadius pixels is either cleared or restored from the source. percentageTransparent
 * reports the share of fully clear pixels, and isFinished compares that share with
 * transparencyNeededToComplete.
 */
using UnityEngine;
using System.Timers;

public class RemovalMaskScript : MonoBehaviour {

	public tk2dSprite faceMask;
	public tk2dCamera gameCam;
	private Texture2D maskTexture;
	private const float COLOUR_TRANSPARENT = 0.0f;

	public bool removeMask;
	public int removalRadius = 25;
	/// <summary>
	/// Dirty flag for percentageTransparent. Any edit sets it and the recount clears it, so the
	/// full-texture scan runs at most once per change.
	/// </summary>
	private bool transparencyChanged;
	private float percentageTransparentValue;
	private float originalTransparency;
	/// <summary>
	/// A percentage from 0 to 100. Remove mode needs at least this much transparency and add mode
	/// at most this much.
	/// </summary>
	public float transparencyNeededToComplete = 5.0f;
	public bool destroyed;

	// Use this for initialization
	void Start () {
		destroyed = false;
		transparencyChanged = true;

		int width, height;
		Texture2D originalTexture = (Texture2D) faceMask.renderer.material.mainTexture;
		width = originalTexture.width;
		height = originalTexture.height;
		// Edits go to this writable copy of the source texture, so the source stays available for
		// restoring pixels.
		maskTexture = new Texture2D(width,height);
		
		for (int x = 0; x < width; x++) {
			for (int y = 0; y < height;y++) {
				Color color = originalTexture.GetPixel(x,y);
				// In add mode the mask starts fully clear, and the player paints alpha back in.
				if (!removeMask){
					color.a = 0.0f;
				}
				maskTexture.SetPixel(x, y, color);
			}
		}
		maskTexture.Apply();
		faceMask.renderer.material.SetTexture ("_TransparencyMap", maskTexture);
		// Baseline transparency for resetTexture. transparencyChanged is true here, so this call
		// counts the fresh mask.
		originalTransparency = percentageTransparent ();
	}

	public void resetTexture(){

		// Forces the next percentageTransparent call to recount the restored mask.
		transparencyChanged = true;
		Texture2D originalTexture = (Texture2D) faceMask.renderer.material.mainTexture;
		for (int x = 0; x < originalTexture.width; x++) {
			for (int y = 0; y < originalTexture.height;y++) {
				Color color = originalTexture.GetPixel(x,y);
				if (!removeMask){
					color.a = 0.0f;
				}
				maskTexture.SetPixel(x, y, color);
			}
		}
		
		faceMask.renderer.material.SetTexture ("_TransparencyMap", maskTexture);

		maskTexture.Apply();
		percentageTransparentValue = originalTransparency;

		// Undoes the hidden state that checkShouldDestroyed sets, so the mask can be worked again.
		destroyed = false;
		renderer.enabled = true;
	 
	}

	public bool UpdateObjectWithRay(RaycastHit2D hit){

		// Only hits whose 2D collider has this object's collider name are handled. The return
		// value tells the caller whether the hit was used.
		if (hit.transform.collider2D.name == gameObject.collider2D.name) {
			
			screen2DLocationInput (hit);

			if(removeMask){
				checkShouldDestroyed();
			}
			return true;
		}
		return false;
	}

	public void updateObjectWithHitLocation(Vector3 hitLocation){
		screen2DScreenLocation (hitLocation);
		if(removeMask){
			checkShouldDestroyed();
		}
	}

	private void screen2DLocationInput(RaycastHit2D hit){
		float newPixelRatioX = 0;
		float newPixelRatioY = 0;

		Texture2D originalTexture = (Texture2D)faceMask.renderer.material.mainTexture;
		Vector2[] spriteUVs = faceMask.GetCurrentSpriteDef().uvs;

		// Maps world x to 0–1 across the camera's screen extents, with 0 mapping to 0.5. For
		// example, x = 100 on an extent width of 800 gives 0.625.
		newPixelRatioX = hit.point.x / gameCam.ScreenExtents.width + 0.5f;
		newPixelRatioY = hit.point.y / gameCam.ScreenExtents.height + 0.5f;
		BoxCollider2D collider = faceMask.GetComponent <BoxCollider2D>();

		// Left edge of the sprite's collider in the same 0–1 space, found as the centre position
		// minus half the collider width.
		float transformXin01 = faceMask.transform.position.x / gameCam.ScreenExtents.width  + 0.5f - collider.size.x * 0.5f / gameCam.ScreenExtents.width;
		float transformYin01 = faceMask.transform.position.y / gameCam.ScreenExtents.height + 0.5f - collider.size.y * 0.5f / gameCam.ScreenExtents.height ;

		// The hit's position inside the collider as a fraction, from 0 at the left edge to 1 at
		// the right. For example, a sprite 200 wide at x 0 on an 800 extent has its edge at 0.375,
		// and a hit at x 50 gives (0.5625 − 0.375) / 0.25 = 0.75.
		float objectPixelRatioX = (newPixelRatioX - transformXin01)/ (collider.size.x  / gameCam.ScreenExtents.width);
		float objectPixelRatioY = (newPixelRatioY - transformYin01)/ (collider.size.y / gameCam.ScreenExtents.height);

		// Pixel size of the sprite's region, taken from its UVs: uvs[1] minus uvs[0] gives the
		// width and uvs[2] minus uvs[0] gives the height.
		float uvWidth = (spriteUVs[1].x - spriteUVs[0].x) * originalTexture.width;
		float uvHeight = (spriteUVs[2].y - spriteUVs[0].y) * originalTexture.height;
		// Truncating to int gives region-local pixel coordinates. For example, 0.75 over a
		// 128-pixel width gives 96.
		int originalTextureLocationX = (int)(objectPixelRatioX * uvWidth );
		int originalTextureLocationY = (int)(objectPixelRatioY * uvHeight );

		if (removeMask) {
			makePixelAreaTransparent (originalTextureLocationX, originalTextureLocationY,removalRadius, (int)uvWidth, (int)uvHeight); 
		} else {
			addPixelFromMainTexture (originalTextureLocationX, originalTextureLocationY, removalRadius, (int)uvWidth, (int)uvHeight);
		}

	}

	/// <summary>
	/// Uses the same mapping as screen2DLocationInput, but starts from a raw position instead of a
	/// 2D raycast hit.
	/// </summary>
	private void screen2DScreenLocation(Vector3 hitLocation){
		float newPixelRatioX = 0;
		float newPixelRatioY = 0;
		Texture2D originalTexture = (Texture2D)faceMask.renderer.material.mainTexture;
		Vector2[] spriteUVs = faceMask.GetCurrentSpriteDef().uvs;
		
		newPixelRatioX = hitLocation.x / gameCam.ScreenExtents.width + 0.5f;
		newPixelRatioY = hitLocation.y / gameCam.ScreenExtents.height + 0.5f;
		BoxCollider2D collider = faceMask.GetComponent <BoxCollider2D>();
		
		float transformXin01 = faceMask.transform.position.x / gameCam.ScreenExtents.width  + 0.5f - collider.size.x * 0.5f / gameCam.ScreenExtents.width;
		float transformYin01 = faceMask.transform.position.y / gameCam.ScreenExtents.height + 0.5f - collider.size.y * 0.5f / gameCam.ScreenExtents.height ;
		
		float objectPixelRatioX = (newPixelRatioX - transformXin01)/ (collider.size.x  / gameCam.ScreenExtents.width);
		float objectPixelRatioY = (newPixelRatioY - transformYin01)/ (collider.size.y / gameCam.ScreenExtents.height);
		
		float uvWidth = (spriteUVs[1].x - spriteUVs[0].x) * originalTexture.width;
		float uvHeight = (spriteUVs[2].y - spriteUVs[0].y) * originalTexture.height;
		int originalTextureLocationX = (int)(objectPixelRatioX * uvWidth );
		int originalTextureLocationY = (int)(objectPixelRatioY * uvHeight );
		
		if (removeMask) {
			Debug.Log ("remove pixel "+ objectPixelRatioX * uvWidth + "," + objectPixelRatioY * uvHeight);
			makePixelAreaTransparent (originalTextureLocationX, originalTextureLocationY, removalRadius, (int)uvWidth, (int)uvHeight); 
		} else {
			Debug.Log ("add pixel "+ objectPixelRatioX * uvWidth + "," + objectPixelRatioY * uvHeight);
			addPixelFromMainTexture (originalTextureLocationX, originalTextureLocationY, removalRadius, (int)uvWidth, (int)uvHeight);
		}
		
	}

	private void screen3DLocationInput(){
		// Raycasts from the mouse position and uses the 3D collider's bounds for the sprite size.
		Ray ray = gameCam.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();

		if(Physics.Raycast(ray, out hit) && hit.transform == faceMask.transform){
			Debug.Log ("hit");
			float newPixelRatioX = 0;
			float newPixelRatioY = 0;
			float objectPixelRatioX = 0;
			float objectPixelRatioY = 0;
			Texture2D originalTexture = (Texture2D)faceMask.renderer.material.mainTexture;
			Vector2[] spriteUVs = faceMask.GetCurrentSpriteDef().uvs;

			newPixelRatioX = hit.point.x / gameCam.ScreenExtents.width + 0.5f;
			newPixelRatioY = hit.point.y / gameCam.ScreenExtents.height + 0.5f; 

			float transformXin01 = faceMask.transform.position.x / gameCam.ScreenExtents.width  + 0.5f - faceMask.collider.bounds.size.x* 0.5f / gameCam.ScreenExtents.width;
			float transformYin01 = faceMask.transform.position.y / gameCam.ScreenExtents.height + 0.5f - faceMask.collider.bounds.size.y * 0.5f / gameCam.ScreenExtents.height ;

			objectPixelRatioX = (newPixelRatioX - transformXin01)/ (faceMask.collider.bounds.size.x  / gameCam.ScreenExtents.width);
			objectPixelRatioY = (newPixelRatioY - transformYin01)/ (faceMask.collider.bounds.size.y / gameCam.ScreenExtents.height);

			float uvWidth = (spriteUVs[1].x - spriteUVs[0].x) * originalTexture.width;
			float uvHeight = (spriteUVs[2].y - spriteUVs[0].y) * originalTexture.height;
			int originalTextureLocationX = (int)(objectPixelRatioX * uvWidth );
			int originalTextureLocationY = (int)(objectPixelRatioY * uvHeight );

			if (removeMask) {
				makePixelAreaTransparent (originalTextureLocationX, originalTextureLocationY, removalRadius, (int)uvWidth, (int)uvHeight); 
			} else {
				addPixelFromMainTexture (originalTextureLocationX, originalTextureLocationY, removalRadius, (int)uvWidth, (int)uvHeight);
			}
		}
		
	}

	private void makePixelAreaTransparent(int centrePixelX, int centrePixelY, int radius,int width, int height){
		bool pixelsChanged = false;
		Texture2D originalTexture = (Texture2D)faceMask.renderer.material.mainTexture;
		Vector2[] spriteUVs = faceMask.GetCurrentSpriteDef().uvs;
		Debug.Log ("radius"+radius);
		// Scans the square from centre − radius up to, but not including, centre + radius. It
		// keeps only points that lie inside both the circle and the sprite's region.
		for (int x1 = centrePixelX - radius; x1 < centrePixelX + radius; x1++) {
			for (int y1 = centrePixelY - radius; y1 < centrePixelY + radius; y1++) {
				if(x1 >= 0 && x1 < width && y1 >= 0 && y1 < height){
					// Shifts region-local coordinates by the region's corner, uvs[0], so reads and
					// writes land on the correct texels of the full texture.
					int actualx1 = (int)(x1 + spriteUVs[0].x*originalTexture.width);
					int actualy1 = (int)(y1 + spriteUVs[0].y*originalTexture.height);

					Color color = originalTexture.GetPixel(actualx1, actualy1);
					float distanceX = centrePixelX - x1;
					distanceX *= distanceX;
					float distanceY = centrePixelY - y1 ;
					distanceY *= distanceY;

					// Compares squared distance with radius squared. With radius 25, a point 15
					// across and 20 up gives 225 + 400 = 625, which is still inside.
					if(distanceY + distanceX <= radius*radius) {
						// The test reads the source texture's alpha, so pixels that are clear in
						// the source are skipped. A written pixel keeps the source colour with
						// alpha set to 0.
						if(color.a != 0.0f){
							pixelsChanged = true;
							color.a = 0.0f;
							maskTexture.SetPixel (actualx1, actualy1, color);
						}
					}
				}
			}	
		}

		// Uploads and rebinds the mask, and marks the count dirty, only when something was
		// written.
		if (pixelsChanged) {
			transparencyChanged = true;
			maskTexture.Apply ();
			faceMask.renderer.material.SetTexture ("_TransparencyMap", maskTexture);
		}

	}


	private void addPixelFromMainTexture(int centrePixelX, int centrePixelY, int radius, int width, int height){
		Texture2D originalTexture = (Texture2D)faceMask.renderer.material.mainTexture;
		bool pixelsChanged = false;
		Vector2[] spriteUVs = faceMask.GetCurrentSpriteDef().uvs;
		for (int x1 = centrePixelX - radius; x1 < centrePixelX + radius; x1++) {
			for (int y1 = centrePixelY - radius; y1 < centrePixelY + radius; y1++) {
				if(x1 >= 0 && x1 < width && y1 >= 0 && y1 < height){
					int actualx1 = (int)(x1 + spriteUVs[0].x*originalTexture.width);
					int actualy1 = (int)(y1 + spriteUVs[0].y*originalTexture.height);

					float distanceX = centrePixelX - x1;
					distanceX *= distanceX;
					float distanceY = centrePixelY - y1 ;
					distanceY *= distanceY;
					if(distanceY + distanceX <= radius*radius) {
						Color originalColor = originalTexture.GetPixel(actualx1, actualy1);
						Color maskColor = maskTexture.GetPixel(actualx1, actualy1);
						// Restores pixels whose alpha differs from the source, copying the full
						// source colour including alpha.
						if(originalColor.a != maskColor.a){
							pixelsChanged = true;
							maskTexture.SetPixel (actualx1, actualy1, originalColor);
						}
					}			
				}
			}	
		}
		if (pixelsChanged) {
			transparencyChanged = true;
			maskTexture.Apply ();
			faceMask.renderer.material.SetTexture ("_TransparencyMap", maskTexture);
		}
	}

	public float percentageTransparent(){

		// The full scan runs only after an edit or a reset has set the flag. Otherwise the cached
		// value is returned.
		if (transparencyChanged) {
			transparencyChanged = false;
			int hvalue = 0;
			int wvalue = 0;
			int totalcount = 0;

			for (wvalue = 0; wvalue < maskTexture.width; wvalue++) {
				for (hvalue = 0; hvalue < maskTexture.height; hvalue++) {
					if (maskTexture.GetPixel (wvalue, hvalue).a <= 0.0f) {
						totalcount++;
					}
				}
			}
			// Divides the count of pixels with alpha at or below 0 by one percent of the pixel
			// count. For example, 4096 clear pixels in a 128 × 128 mask give 4096 / 163.84 = 25.
			percentageTransparentValue = totalcount / (maskTexture.width * maskTexture.height * 0.01f);
		}
		
		return percentageTransparentValue;
	}

	private bool checkTransformCollision(Transform transform01, Transform transform02){
		if (transform01 == transform02) {
			return true;
		}
		return false;
	}

	private void removeMaskPressed(){
		removeMask = true;
	}

	private void addMaskPressed(){
		removeMask = false;
	}

	private void checkShouldDestroyed(){
		float transparentValue = percentageTransparent ();

		// At 97% clear the mask counts as gone. The flag is set, the 2D rigidbody is destroyed and
		// the renderer is hidden.
		if(transparentValue >= 97f){
			destroyed = true;
			Destroy(rigidbody2D);
			renderer.enabled = false;
		}
	}

	/// <summary>
	/// In remove mode, finished means at least transparencyNeededToComplete percent clear; in add
	/// mode it means at most that much. With the default of 5, at most 5% of the mask may stay
	/// clear in add mode.
	/// </summary>
	public bool isFinished(){
		float transparentValue = percentageTransparent ();
		if (removeMask) {
			if(transparentValue >= transparencyNeededToComplete){
				return true;
			}
		}else{
			if(transparentValue <= transparencyNeededToComplete){
				return true;
			}
		}



		return false;
	}
}
