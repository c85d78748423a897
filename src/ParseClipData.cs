using UnityEngine;

public partial class ParseClipData : MonoBehaviour {
	
	private bool isStandDataFlag = false;
	private bool isNormalDataFlag = false;
	private bool isAirBackDataFlag = false;
	private bool isAirForerakeFlag = false;
	private bool isGroundBackDataFlag = false;
	private bool isGroundForerakeFlag = false;
	
	private int index = 0;
    private string[] arrayStr = new string[5];
	
	/// <summary>
	/// Plays the five clips in array order, one after another.
	/// </summary>
	void Start () {
		arrayStr[0] = "stand";
		arrayStr[1] = "air_back";
		arrayStr[2] = "air_forerake";
		arrayStr[3] = "ground_back";
		arrayStr[4] = "ground_forerake";
		animation.Play(arrayStr[0]);
	}
	
	void Update () {
		
		// The next clip starts once the current one stops. After index 4 nothing more plays.
		if(!animation.isPlaying && index < arrayStr.Length-1 ){
			animation.Play(arrayStr[++index]);
		}
		// The public parse methods only raise flags. The matching _ReadData runs on the next
		// Update, once per raise.
		if(isStandDataFlag){
			isStandDataFlag = false;
			parseStandDataOver_ReadData();
		}
		
		if(isNormalDataFlag){
			isNormalDataFlag = false;
			parseDataStart_ReadData();
		}
		
		if(isAirBackDataFlag){
			isAirBackDataFlag = false;
			parseAirBackDataOver_ReadData();
		}
		
		if(isAirForerakeFlag){
			isAirForerakeFlag = false;
			parseAirForerakeOver_ReadData();
		}
		
		if(isGroundBackDataFlag){
			isGroundBackDataFlag = false;
			parseGroundBackOver_ReadData();
		}
		if(isGroundForerakeFlag){
			isGroundForerakeFlag = false;
			parseGroundForerakeOver_ReadData();
		}
	}
	
	/// <summary>
	/// Each joint becomes "name:px,py,pz,qx,qy,qz,qw,sx,sy,sz|", with a trailing "|". An empty list
	/// gives an empty string, and numbers follow the current culture.
	/// </summary>
	public string sumJoint(){
		string result = string.Empty;
	    
		System.Collections.Generic.List<Transform> list = new System.Collections.Generic.List<Transform>();
	    list = Func.getJoint(gameObject);
		string entry =string.Empty;
		for(int i = 0 ;i < list.Count;i++){
			entry = list[i].name+":"+	list[i].localPosition.x+","+
						list[i].localPosition.y+","+
						list[i].localPosition.z+","+
						list[i].localRotation.x+","+
						list[i].localRotation.y+","+
						list[i].localRotation.z+","+
						list[i].localRotation.w+","+
						list[i].localScale.x+","+
						list[i].localScale.y+","+
						list[i].localScale.z;
			result = result +  entry + "|";
		}
	    return result;
	}
	
	
	public void parseStandDataOver(){
		isStandDataFlag = true;
	}
	
	public void parseStandDataOver_ReadData(){

	}
	
	
	public void parseDataStart(){
		
		isNormalDataFlag = true;
	}
	public void parseDataStart_ReadData(){
		
	}

	public void parseAirBackDataOver(){
		isAirBackDataFlag = true;
	}
	public void parseAirBackDataOver_ReadData(){
		
	}
	
	public void parseAirForerakeOver(){
		isAirForerakeFlag = true;
	}
	public void parseAirForerakeOver_ReadData(){
		
	}
	
	public void parseGroundBackDataOver(){
		isGroundBackDataFlag = true;
	}
	
	public void parseGroundBackOver_ReadData(){
		
	}
	
	public void parseGroundForerakeOver(){
		isGroundForerakeFlag = true;
	}
	public void parseGroundForerakeOver_ReadData(){
      
	}
	
}
