/*
 * Runs a list of ChildNode steps one after another: startChain starts the first and plays a sound,
 * and Update polls the current step and, when it ends, starts the next with the same sound,
 * setting isEnd after the last. An empty list never starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chain : MonoBehaviour {
	public int index;
	public int all;
	public bool isStart;
	public bool isEnd;
	public Controler controler;
	public List<ChildNode> chainList = new List<ChildNode>();
	
	public void reset(){
		chainList.Clear();
	}
	
	public void startChain(){
		all = chainList.Count;
		if(all != 0){
			isStart = true;
			isEnd = false;
			index = 0;
			chainList[index].start();
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_STAR);
		}
	}
	
	void Update(){
		if((isStart == true) && (isEnd == false)){
			if(chainList[index].checkIsEnd() == true){
				index++;
				if(index < all){
					chainList[index].start();
					controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_STAR);
				}
				else{
					isEnd = true;
				}
			}
		}
	}
}
