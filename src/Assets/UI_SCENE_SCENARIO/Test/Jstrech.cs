using UnityEngine;

/// <summary>
/// Stretches this object's x scale by the screen's width/height ratio over the design ratio
/// 480/854.
/// </summary>
public class Jstrech : MonoBehaviour {

	//원본 사이즈
	float widthOrgin;
	float heightOrgin;
	
	//타겟 사이즈
	float widthTarget;
	float heightTarget;
	
	//원본 사이즈 비율
	float originRatio;

	//타겟 사이즈 비율
	float targetRatio;


	public static Jstrech instance;

	void Awake(){
		// The last Jstrech to wake becomes instance.
		instance = this;
	}

	void Start () {

		print("Start");
		//디자인을 직사각형 모양으로 했다고 예기하면, 기준 넓이(WidthOrgin), 높이(HegightOrgin)를 정하고.
		//거기에 맞춰서 디자인을 진행한다.
			
		widthOrgin = 480;//Fixed
		heightOrgin = 854;//Fixed

		// Example: a 1536x2048 screen gives 0.75 against 0.562, so the x scale grows by about
		// 1.33; a 1080x1920 screen stays at about 1.0.
		widthTarget = Screen.width; // iPhone: 증가시키고 싶은값(높이 or 넓이)
		heightTarget = Screen.height; // iPhone: 증가시키고 싶은값(높이 or 넓이)
			
			
		//원본 직사각형 기울기.
		originRatio = (widthOrgin / heightOrgin);
			
		//Target 직사각형 기울기.
		targetRatio = (widthTarget / heightTarget);
			
		//Target 직사각형의 너비 기준(넓이 늘려야 하는 경우)으로 Scale(SizeTo) 적용.
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x / originRatio * targetRatio , gameObject.transform.localScale.y, gameObject.transform.localScale.z);

	}

	public void Refresh(){
		
		print ("Refresh for scrollBar");

		widthOrgin = 800;//Fixed
		heightOrgin = 1280;//Fixed
		
		widthTarget = Screen.width; // iPhone: 증가시키고 싶은값(높이 or 넓이)
		heightTarget = Screen.height; // iPhone: 증가시키고 싶은값(높이 or 넓이)
		
		
		//원본 직사각형 기울기.
		originRatio = (widthOrgin / heightOrgin);
		
		//Target 직사각형 기울기.
		targetRatio = (widthTarget / heightTarget);
		
		GameObject[] scroll_objs = GameObject.FindGameObjectsWithTag ("UIPanel_scroll");
		print (scroll_objs.Length);
		for (int index = 0; index < scroll_objs.Length; index++) {
			// Only panels still at unit scale are touched, so a repeated Refresh does not
			// compound. The panel's 1/scale_x cancels this object's stretch, and its first child,
			// which must exist, gets scale_x back.
			if(scroll_objs[index].transform.localScale == new Vector3(1,1,1) ){
				float scale_x = this.gameObject.transform.localScale.x;
				scroll_objs[index].transform.localScale = new Vector3(1/scale_x , 1 ,1 );
				GameObject insideG = scroll_objs[index].transform.GetChild(0).gameObject ;
				insideG.transform.localScale = new Vector3(scale_x ,1,1);

			}

		}
	}
}
