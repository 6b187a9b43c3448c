/*
 * Runs a number-entry puzzle dialog and reports pass or fail to whoever opened it.
 * GimmicksDialogStart stores the callback target and method name and shows the dialog. TouchDown
 * picks a number area, the close button or the check button, and TouchUp acts only if the release
 * is still inside that same object. NoChange updates the entered digits and their sprites, and
 * Check compares them with succesnos. After a delayed SuccessEnd, an InputReset or a direct close,
 * GimmicksDialogEnd sends the result; with no checkButton assigned, Check runs on its own after
 * input.
 */
using UnityEngine;

public class GimmicksDialog : MonoBehaviour {

	public GameObject ObjectAll;

	public GameObject closeButton;
	public GameObject checkButton;//closeの場合はいらない

	public GameObject[] noChangeObjs;
	public GameObject[] noAreas;
	public Sprite[] nos;
	public int[] succesnos;

	//DisplayModeフラグ
	//trueの場合点滅しながら左に流れていく
	public bool noDisplayMode;

	//フラグ初期化　エフェクト中のタッチ不能
	public bool touchOn;

	//closeしか触れないフラグ
	public int placeno,close_flagno;

	bool succesBool;

	bool closemode;

	GameObject selectedGameObject;

	GameObject target;
	string meth;

	/// <summary>
	/// One entry per answer slot, each a sprite index into nos. In noDisplayMode -1 marks an empty
	/// slot and inputcount counts the digits entered so far.
	/// </summary>
	int[] inputnos;
	int inputcount;



	void Awake ()
	{
		//入力位置
		inputcount = 0;

		inputnos=new int[succesnos.Length];
		for (int i = 0; i < inputnos.Length; i++) {
			if(noDisplayMode){
				inputnos[i]=-1;
			}else{
				inputnos[i]=0;
			}
		}
		//画像切り替えオブジェクト
		if(!noDisplayMode){
			for (int i = 0; i < noChangeObjs.Length; i++) {
				noChangeObjs[i].SetActive(true);
				noChangeObjs[i].GetComponent<SpriteRenderer>().sprite=nos[inputnos[i]];
			}
		//画像動いていくオブジェクト
		}else{
			for (int i = 0; i < noChangeObjs.Length; i++) {
				noChangeObjs[i].SetActive(false);
			}
		}
	}





	//ギミック開始
	public void GimmicksDialogStart(GameObject _target,string _meth){
		target=_target;
		meth=_meth;
		succesBool=false;

		ObjectAll.SetActive(true);

		//windows用
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksDialogmodeStart(this.gameObject);

		// When this place's flag equals close_flagno, closemode is set, and TouchDown then offers
		// only the close button.
		if(placeFlag.Instance.placeFlagNo[placeno]==close_flagno){
			closemode=true;
		}

		closeButton.SetActive(true);

		touchOn=true;
	}




	//ギミック終了
	public void GimmicksDialogEnd(){

		//フラグ初期化　エフェクト中のタッチ不能
		touchOn=false;

		ObjectAll.SetActive(false);
		
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksDialogmodeEnd();

        // Unity's SendMessage calls the method named meth on the target's scripts with succesBool,
        // so the dialog is already hidden and the scene controller told before the result is
        // handled.
        target.SendMessage(meth, succesBool);

	}




	//タッチ開始
	public void TouchDown(Vector2 touchpos){

		selectedGameObject=null;

		for (int i = 0; i < noAreas.Length; i++) {
			// A number area counts only outside closemode, before success, while touchOn is set
			// and while it is active in the hierarchy; if areas overlap, the last match wins.
			if(!closemode && !succesBool && noAreas[i].activeInHierarchy && touchOn && UseMeth.GameObjectRectBool(noAreas[i],touchpos)){
				selectedGameObject=noAreas[i];
			}
		}
			
		if(touchOn && UseMeth.GameObjectRectBool(closeButton,touchpos)){
			selectedGameObject=closeButton;
		}

        if (this.checkButton != null)
        {
            if (closemode == false && succesBool == false && touchOn && UseMeth.GameObjectRectBool(checkButton, touchpos))
            {
                selectedGameObject = checkButton;
            }
        }
    }

	//タッチ中
	public void TouchMove(Vector2 touchpos){
	}

	//タッチ終了
	public void TouchUp(Vector2 touchpos){

		for (int i = 0; i < noAreas.Length; i++) {
			// The index i is passed on: in noDisplayMode it is the digit entered, otherwise it is
			// the slot to cycle.
			if(selectedGameObject==noAreas[i] && UseMeth.GameObjectRectBool(noAreas[i],touchpos)){
				Debug.Log(selectedGameObject);
				NoChange(i);
			}
		}

		if(selectedGameObject==closeButton && UseMeth.GameObjectRectBool(closeButton,touchpos)){
				this.GimmicksDialogEnd();
		}

        if (this.checkButton != null)
        {
            if (selectedGameObject == checkButton && UseMeth.GameObjectRectBool(checkButton, touchpos))
            {
                Check();
            }
        }
    }

	public void NoChange(int _inputno){

		Debug.Log (_inputno);

		//一番左に流れる
		if (noDisplayMode) {
			// Shifts filled slots one left so the newest digit sits at the right end; e.g. length
			// 3 with [-1,4,7] then input 2 gives [4,7,2], and on a full row the oldest drops off.
			for(int i=System.Math.Max(0,inputcount-inputnos.Length+1);i<inputcount;i++){
				inputnos[inputnos.Length-1-(inputcount-i)]=inputnos[inputnos.Length-1-(inputcount-i)+1];
			}
			inputnos[inputnos.Length-1]=_inputno;

			for (int i = 0; i < noChangeObjs.Length; i++) {
				if(inputnos[i]!=-1){
					noChangeObjs[i].SetActive(true);
					noChangeObjs[i].GetComponent<SpriteRenderer>().sprite=nos[inputnos[i]];
				}else{
					noChangeObjs[i].SetActive(false);
				}
			}

			inputcount++;
			if(inputcount==inputnos.Length && this.checkButton==null){
				Check();
			}
		//タッチで数字が変わる
		}else{
			// Each tap cycles the slot through nos; with 10 sprites, index 9 becomes 10 and wraps
			// back to 0.
			inputnos[_inputno]++;
			if(inputnos[_inputno]==nos.Length){
				inputnos[_inputno]=0;
			}

			for (int i = 0; i < noChangeObjs.Length; i++) {
				noChangeObjs[i].GetComponent<SpriteRenderer>().sprite=nos[inputnos[i]];
			}

			if(this.checkButton==null){
				Check();
			}
		}
	}



	//答え合わせ
	void Check(){

		//フラグ初期化　エフェクト中のタッチ不能
		touchOn=true;

		// Counts slots equal to succesnos at the same index; success needs every slot to match.
		int matchcount=0;
		for (int i = 0; i < inputnos.Length; i++) {
			if(inputnos[i]==succesnos[i]){
				matchcount++;
			}
		}

		//全部正解していれば
		if(matchcount==inputnos.Length){
			succesBool=true;

			//フラグ初期化　エフェクト中のタッチ不能
			touchOn=false;

			inputcount=0;

			this.closeButton.SetActive(false);

			Delay.StartDelay(this.gameObject,"SuccessEnd",1f);

		//不正解
		}else{

			// A wrong answer in noDisplayMode clears the row through InputReset after the 1f
			// delay. In the other mode with a checkButton, the dialog closes and reports false;
			// with neither, touchOn stays set so the player keeps cycling digits.
			if (noDisplayMode)
            {
					//フラグ初期化　エフェクト中のタッチ不能
					touchOn=false;
					Delay.StartDelay(this.gameObject,"InputReset",1f);
            }
            else
            {
                if (this.checkButton != null)
                {
                    succesBool = false;

                    //フラグ初期化　エフェクト中のタッチ不能
                    touchOn = false;

                    inputcount = 0;

                    this.closeButton.SetActive(false);

                    Delay.StartDelay(this.gameObject, "GimmicksDialogEnd", 1f);
                }
            }


        }

	}



	//入力リセット
	void InputReset(){

		//フラグ初期化　エフェクト中のタッチ不能
		touchOn=true;

		// Empties every slot to -1 and hides its sprite, then, with a checkButton, closes the
		// dialog and reports false.
		inputcount = 0;
		inputnos=new int[succesnos.Length];
		for (int i = 0; i < inputnos.Length; i++) {
			inputnos[i]=-1;
			noChangeObjs[i].SetActive(false);
		}
        if (this.checkButton != null)
        {
            this.GimmicksDialogEnd();
        }
	}



	//成功終了
	void SuccessEnd(){



		GimmicksDialogEnd();
	}


}
