/*
 * Loads each motor's buy price, description, attribute level caps and cost lists from text
 * resources, then answers garage questions about the selected motor. Awake runs init before it
 * fills the static percent table. reset or changeMotor must copy the five attribute levels into
 * motorLevel before the query methods give useful answers. Queries index by motorNowIndex, which
 * only reset sets, from GameData.motorIndex.
 */
using UnityEngine;

public class GarageMotorLevelUp : MonoBehaviour
{
	/// <summary>
	/// Static table with one '|'-separated string per motor holding ten numbers, a start and an end
	/// bonus for each of five attributes, so attribute n uses entries 2n and 2n+1.
	/// </summary>
	public static string[] motorPropertyPercent=new string[AdjustData.MOTOR_ALL_NUMBER];
	public string[] motorDestribeStr=new string[AdjustData.MOTOR_ALL_NUMBER];
	private int[,] motorLevelUpNumber=new int[AdjustData.MOTOR_ALL_NUMBER,5];
	private string[,] motorLevelUpCost=new string[AdjustData.MOTOR_ALL_NUMBER,5];
	public int[] motorBuyCost=new int[AdjustData.MOTOR_ALL_NUMBER];
	public int motorNowIndex;
	/// <summary>
	/// Current levels of the five attributes in the same order changeMotor and reset copy them from
	/// GameData.
	/// </summary>
	private int[] motorLevel=new int[5];
	public string[] strindex;
	
	void Awake()
	{
		init();
		
		motorPropertyPercent[0]="0.20|0.50|0.20|0.50|0.20|0.50|0.20|0.50|0.20|0.20";
		motorPropertyPercent[1]="0.30|0.66|0.46|1.00|0.40|1.00|0.20|0.50|0.40|0.40";
		motorPropertyPercent[2]="0.40|0.80|0.44|0.84|0.30|0.72|0.40|0.75|0.60|0.60";
		motorPropertyPercent[3]="0.50|0.90|0.30|0.75|0.25|0.65|0.58|1.00|0.80|0.80";
		motorPropertyPercent[4]="0.52|1.00|0.45|0.93|0.40|0.88|0.45|0.93|1.00|1.00";
	}
	
	public void changeMotor(int index)
	{
		GameData.motorSpeedLevel=FileData.motorProperty[index,0];
		GameData.motorAccLevel=FileData.motorProperty[index,1];
		GameData.motorFixbleLevel=FileData.motorProperty[index,2];
		GameData.stablityLevel=FileData.motorProperty[index,3];
		GameData.retryCountLevel=FileData.motorProperty[index,4];
		
		motorLevel[0]=GameData.motorSpeedLevel;
		motorLevel[1]=GameData.motorAccLevel;
		motorLevel[2]=GameData.motorFixbleLevel;
		motorLevel[3]=GameData.stablityLevel;
		motorLevel[4]=GameData.retryCountLevel;
	}
	
	//根据指定等级获取能加的百分比
	public float getThisLevelAllPercent(int level)
	{
		string[] tempStr=motorPropertyPercent[motorNowIndex].Split(GlobalDefine.Seperator_Para_Array);
		return Func.parseStr(tempStr[level*2+1]);
	}
	
	//根据指定等级获取当前应该加的百分比
	public float getThisLevelPercent(int level,int extraAdd)
	{
		string[] tempStr=motorPropertyPercent[motorNowIndex].Split(GlobalDefine.Seperator_Para_Array);
		// Linear interpolation from the start bonus to the end bonus by level over cap. For
		// example, motor 0, attribute 1, cap 4, level plus extraAdd 2 gives 2/4*(0.50-0.20)+0.20 =
		// 0.35; above the cap the end bonus is returned unchanged.
		float pmed=Func.parseStr(tempStr[level*2]);
		float pendMed=Func.parseStr(tempStr[level*2+1]);
		if((motorLevel[level]+extraAdd)>motorLevelUpNumber[motorNowIndex,level])
			return pendMed;
		else
			return ((float)(motorLevel[level]+extraAdd)/(float)motorLevelUpNumber[motorNowIndex,level])*(pendMed-pmed)+pmed;
	}
	
//初始化从Resources/Motor/Data文件夹中加载motor车的升级价格和加成
	public void init()
	{
		
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++)
		{
			// Each file is split on '|'. The first part loses its leading character to become the
			// description, the second loses its trailing character to become the buy price, and
			// the later parts are 'cap;costs' pairs.
			TextAsset txt=Resources.Load("Motor/Data/"+i+"Cost") as TextAsset;
			string[] saveMessage=txt.text.Split(GlobalDefine.Seperator_Para_Array);
			motorDestribeStr[i]=saveMessage[0].Substring(1,saveMessage[0].Length-1);
			motorBuyCost[i]=((int)Func.parseStr(saveMessage[1].Substring(0,saveMessage[1].Length-1)));
			for(int j=0;j<4;j++)
			{
				string[] levelMessage=saveMessage[2+j].Split(GlobalDefine.Seperator_Part_Array);
				motorLevelUpNumber[i,j]=((int)Func.parseStr(levelMessage[0]));
				motorLevelUpCost[i,j]=levelMessage[1];
			}
		}
		
	}
	
	public bool isThisLevelCanLevelUp(int level,int extraAdd)
	{
		// extraAdd lets a caller ask whether a level beyond the current one can still be raised.
		return (motorLevel[level]+extraAdd)<motorLevelUpNumber[motorNowIndex,level];
	}
//是否所有属性都满级
	public bool isThisMotorAllLevel()
	{
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++)
		{
			if(motorLevel[i]!=motorLevelUpNumber[motorNowIndex,i])
			{
				return false;
			}
		}
		return true;
	}
//获取从指定等级跨越extraAdd等级经验值
	public int levelUpThisLevelCost(int level,int extraAdd)
	{
		string tempStr=motorLevelUpCost[motorNowIndex,level];
		strindex=tempStr.Split(':');
		// The cost is the entry at position level plus extraAdd in the ':'-separated list for that
		// attribute.
		return (int)Func.parseStr(tempStr.Split(GlobalDefine.Seperator_Data_Array)[motorLevel[level]+extraAdd]);
	}
	public int getMotoLv(int level)
	{
		return motorLevel[level];
	}
	
public void reset()
	{
		motorNowIndex=GameData.motorIndex;
		motorLevel[0]=GameData.motorSpeedLevel;
		motorLevel[1]=GameData.motorAccLevel;
		motorLevel[2]=GameData.motorFixbleLevel;
		motorLevel[3]=GameData.stablityLevel;
		motorLevel[4]=GameData.retryCountLevel;
	}
}
