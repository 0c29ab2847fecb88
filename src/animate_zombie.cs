/*
 * Plays the zombie model's clips on messages from ZombieController and RaidBossController, scaling
 * run and climb clip speed with the value passed in. All clips share one layer and are stopped at
 * start, so each CrossFade fades out the others.
 */
using UnityEngine;

public class animate_zombie : MonoBehaviour {
	public int anim = 0;

	public void Start () {
        animation["Kill_Player"].layer = -1;
		animation["Walk_Player"].layer = -1;
		animation["dead"].layer = -1;
		animation["Run_UP"].layer = -1;
		animation["Run_Down"].layer = -1;
        animation["GetUp"].layer = -1;
		animation.Stop(); 	
	}	
	
	public void SetAnimRun(float spd){
		animation.CrossFade("Run_Down");
		// e.g. spd 0.3 gives 0.8 + 0.33 = 1.13.
		animation["Run_Down"].speed=  0.8f+spd*1.1f  ;
	}	

	public void SetAnimWalk(float spd){
		animation.CrossFade("Run_UP");
		animation["Run_UP"].speed= 1.0f+spd*4 ;
	}	

	public void AnimWalk_Player(float spd){
		animation.CrossFade("Walk_Player");
		animation["Walk_Player"].speed= 0.85f  ;
	}	
		
	public void AnimDead(){
		animation.CrossFade("dead");
		animation["dead"].speed= 0.35f ;
	}
							
	public void AnimKill_Player(){														 
		animation["Kill_Player"].speed= 0.25f ; 
		animation.CrossFade("Kill_Player");
		// ClampForever holds the last frame after the clip ends.
		animation["Kill_Player"].wrapMode = WrapMode.ClampForever;
	}

    public int AnimGetUp()
    {
        // Negative speed plays the clip backwards. The method returns 1 when GetUp is playing
        // right after Play, which RaidBossController takes as the signal to stand the boss up.
        animation["GetUp"].speed = -0.12f;
        animation["GetUp"].wrapMode = WrapMode.Loop;
        animation.Play("GetUp",PlayMode.StopAll);
        if (animation.IsPlaying("GetUp"))
        {
           return 1;
        }
        else
        {
            return 0;
        }
    }
}
