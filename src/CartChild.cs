/*
 * Makes a humanoid character's arms follow six target transforms. Start caches the Animator's arm
 * bones. Each LateUpdate, while yes is true, copies each target's world rotation onto its matching
 * bone.
 */
using UnityEngine;

    public class CartChild : MonoBehaviour
    {
        public Transform ChildInPlayer;
		
		public Transform Cart;
		public bool yes;
		
		public Transform RightUpper;
        public Transform RightLower;
        public Transform RightHandC;
        
        [Space(10)]
		public Transform LeftUpper;
        public Transform LeftLower;
        public Transform LeftHandC;
		
		[Space(10)]
        public Animator anim1;
		
        Transform RightUpperArm;
        Transform RightLowerArm;
        Transform Righthand;

        Transform LeftUpperArm;
        Transform LeftLowerArm;
        Transform Lefthand;
		
		void Start()
		{
			
            // GetBoneTransform only returns bones for a humanoid avatar, so anim1 must use one, or
            // these stay null and LateUpdate fails.
            this.RightUpperArm = this.anim1.GetBoneTransform(HumanBodyBones.RightUpperArm);
            this.RightLowerArm = this.anim1.GetBoneTransform(HumanBodyBones.RightLowerArm);
            this.Righthand = this.anim1.GetBoneTransform(HumanBodyBones.RightHand);

            this.LeftUpperArm = this.anim1.GetBoneTransform(HumanBodyBones.LeftUpperArm);
            this.LeftLowerArm = this.anim1.GetBoneTransform(HumanBodyBones.LeftLowerArm);
            this.Lefthand = this.anim1.GetBoneTransform(HumanBodyBones.LeftHand);
			
		}

        void LateUpdate()
        {	
			
			
			// This runs in LateUpdate, after the Animator has written its pose for the frame, so
			// these rotations replace the animated arm pose instead of being overwritten by it.
			if(yes == true)
			{

				
				RightUpperArm.rotation = RightUpper.rotation;
				RightLowerArm.rotation = RightLower.rotation;
				Righthand.rotation = RightHandC.rotation;

				LeftUpperArm.rotation = LeftUpper.rotation;
				LeftLowerArm.rotation = LeftLower.rotation;
				Lefthand.rotation = LeftHandC.rotation;




			}
        }
    }
