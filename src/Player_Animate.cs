/*
 * Plays the player's animation clips when ControllJava sends the matching messages, using
 * brick-carrying variants of run and idle while ControllJava.StatusKirpich is 1. It also plays
 * footsteps while running: Update rotates the AudioSource clip through three step sounds every
 * frame, so each step plays whichever clip was set last.
 */
using UnityEngine;

public class Player_Animate : MonoBehaviour {
	
	public AudioClip Player_step1;
	public AudioClip Player_step2;
	public AudioClip Player_step3;

    public ControllJava Player = null;
    public int iSoundWalk = 0;
    public int steptime = 13;
    public object _config;

    public AudioClip pain2;
    
    public void Start () {
		// Putting all six clips on the same layer means each CrossFade fades out the others.
		animation["idle"].layer = -1;
		animation["run"].layer = -1;
		animation["idle_k"].layer = -1;
		animation["dead"].layer = -1;
		animation["Attack"].layer = -1;
		animation["run_k"].layer = -1;
	}	

    public void Update () {
        if (iSoundWalk == 0)
        {
            audio.clip = Player_step1;
            iSoundWalk = 1;
        }
        else
        {
            if (iSoundWalk == 1)
            {
                audio.clip = Player_step2;
                iSoundWalk = 2;
            }
            else if (iSoundWalk == 2)
            {
                audio.clip = Player_step3;
                iSoundWalk = 0;
            }
        }

	}
	

	public void Anim_Run () {
		
		if (ControllJava.StatusKirpich==0){
			animation.CrossFade("run");
			animation["run"].speed= 1.2f ;
		} else {
			animation.CrossFade("run_k");
			animation["run_k"].speed= 1.2f ;
		
		}

        // Counts calls, not time: from 13 it drops below zero on the 14th call, plays one step and
        // starts over.
        steptime -= 1;
        if (steptime < 0)
        {
            audio.volume = 0.9f;
            audio.Play();
            steptime = 13;
        }
	}	
				
	public void Anim_Idle(){
		
		if (ControllJava.StatusKirpich==0){
			animation.CrossFade("idle");
			animation["idle"].speed=  0.4f  ;
		} else {
			animation.CrossFade("idle_k");
			animation["idle_k"].speed= 0.4f  ;
		
		}
	}	
	
	public void Anim_Attack(){
		
		animation.CrossFade("Attack");
		animation["Attack"].speed=  0.7f  ;
		
	}	

    public void Anim_dead()
    {
        animation.CrossFade("dead");
        animation["dead"].speed = 0.7f;
    }
}
