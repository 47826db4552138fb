/*
 * Runs a four-load excavator sand loop. Entering a SandObj or SandDropObj trigger sets a flag.
 * While a flag is set, Update checks the hand's rotation and either hides a static heap or raises
 * a sand mesh with falling-sand particles. CarControlsBtnClick swaps to driving controls and
 * advances the shared stage counter. Even counts 0, 2, 4 and 6 are pick stages, odd counts 1, 3, 5
 * and 7 are fill stages, and 8 sets the level-clear flag; each pick stage hides one heap, and
 * loads two to four each have their own pick collider.
 */
using UnityEngine;

public class SandPick25 : MonoBehaviour
{

   bool SandPick_Bool;//Enter Trigger
   bool SandDrop_Bool;//Enter Trigger Sand Drop  
	public GameObject EcuvatorHandObj;//Car Rotation Catch
	public GameObject EcuvatorSandPickFillHandSand;
   public GameObject EcuvatorCarFillHandSand;
	/// <summary>
	/// Starts at 0 and rises by one per click; pick stages read even values, fill stages odd
	/// values, and the click that makes it 8 ends the level.
	/// </summary>
	int EcuvatorCarFillHandSandCounter;//Count Sand Fill In Ecuvator, and car Control Priority
	public GameObject StaticSandDumb1;
   public GameObject StaticSandDumb2;
   public GameObject StaticSandDumb3;
   public GameObject StaticSandDumb4;
   public GameObject SwitchToBtn;//Car Switch Btn
	public GameObject ExcuvatorCarControls;//Car Controls
	public GameObject ExcuvatorPickControls;//Pick Control
	public GameObject MainCarCamera;//Main Excuvator Camera
   public GameObject SandDropCollider;

   public GameObject SandDropCollider2;

   public GameObject SandDropCollider3;

   public GameObject SandDropCollider4;

   public GameObject Sand3dModel;
	public Transform SandUpTarget1;
   public GameObject SandPrefab;
   public GameObject SandDropPosition;
   public GameObject SandDropPoint1AreaCollider;


   public GameObject Sand3dModel2;
	public Transform SandUpTarget2;
   public GameObject SandDropPoint2AreaCollider2;

   public GameObject Sand3dModel3;
   public Transform SandUpTarget3;
   public GameObject SandDropPoint3AreaCollider3;

   /// <summary>
   /// The fourth mesh, raised toward SandUpTarget4 during the count-7 fill.
   /// </summary>
   public GameObject Sand4dModel4;
   public Transform SandUpTarget4;
   public GameObject SandDropPoint4AreaCollider4;



   public GameObject SandPickCollider;
   /// <summary>
   /// Pick colliders 2, 3 and 4 are enabled on counts 2, 4 and 6 and turned off by the click that
   /// follows.
   /// </summary>
   public GameObject SandPickCollider2;
   public GameObject SandPickCollider3;
   public GameObject SandPickCollider4;
  

   public GameObject FinalParkCollider;
   public GameObject ButtonCheckObject;
   public GameObject DisplayMsg;
   public GameObject FillbucketAgain;

	public GameObject picksandArrow;
   public GameObject DropSandArrow;

	public GameObject ParkIngArrow;//Final Arrow

	public ExcuvatorSandPart1Move exvatorMove1;

	public ExcuvatorPartMove2 excavatorMove2;

   public ExcuvatorSandPart3 exvatorMove3;

   /// <summary>
   /// The step is this times Time.deltaTime, so a mesh 0.25 units below its target reaches it in
   /// about half a second.
   /// </summary>
   private float SandUpspeed=0.5f;//Sand Wood Up Fill Speed
   private float SandUpspeed2 = 0.5f;

   /// <summary>
   /// True once the current mesh reaches its target height, blocking further particles; each click
   /// resets it.
   /// </summary>
   private bool stopSandParticle;
   /// <summary>
   /// Enters the first pick stage: bucket controls active, switch button hidden, and the first
   /// three drop colliders and first pick collider off.
   /// </summary>
   void Start () {

      stopSandParticle = false;
      GameManagerzz.MobileControlCounter= 0;
      SandPick_Bool = false;
      SandDrop_Bool = false;
		
      EcuvatorSandPickFillHandSand.SetActive (false);

      ExcuvatorPickControls.SetActive(true);
      ExcuvatorCarControls.SetActive(false);

      SwitchToBtn.SetActive(false);
      	
      SandDropCollider.SetActive (false);

      SandDropCollider2.SetActive (false);

		SandDropCollider3.SetActive (false);

		SandDropPoint1AreaCollider.SetActive(false);

      SandPickCollider.SetActive(false);
   }

   /// <summary>
   /// Each frame, acts on whichever trigger flags are set; both branches can run in one frame.
   /// </summary>
   void Update () {


      if (SandPick_Bool == true)//Is Sand Pick
      {

         // Compares the world quaternion's x component against -0.1 to 0.1 inclusive, not an angle
         // in degrees.
         if ((EcuvatorHandObj.transform.rotation.x >= -0.1f)) {

            if ((EcuvatorHandObj.transform.rotation.x <= 0.1f)) {

               // Counts 0, 2, 4 and 6 each hide heap 1, 2, 3 or 4; the bucket sand and switch
               // button then show on any count while the hand stays in range.
               if (EcuvatorCarFillHandSandCounter == 0)
               {

                  StaticSandDumb1.SetActive(false);
               }
               else if (EcuvatorCarFillHandSandCounter == 2)
               {

                  StaticSandDumb2.SetActive(false);
               }
               else if (EcuvatorCarFillHandSandCounter == 4)
               {

                  StaticSandDumb3.SetActive(false);
               }
               else if (EcuvatorCarFillHandSandCounter == 6)
               {

                  StaticSandDumb4.SetActive(false);
               }
               EcuvatorSandPickFillHandSand.SetActive(true);

               SwitchToBtn.SetActive(true);
            }
         }
      }

      if (SandDrop_Bool == true)//Is Sand Drop
      {

         // The fill branch reads local rotation, with a quaternion x window of -0.2823351 to
         // 0.3136212.
         if ((EcuvatorHandObj.transform.localRotation.x >= -0.2823351f))
         {

            if ((EcuvatorHandObj.transform.localRotation.x <= 0.3136212f))
            {

               // Count 1 fills the first mesh, 3 the second, 5 the third and 7 the fourth; even
               // counts skip the fill.
               if (EcuvatorCarFillHandSandCounter == 1)
               {

                  print("Fill Sand");
                  float movementSpeed = SandUpspeed * Time.deltaTime;

                  // MoveTowards stops exactly on the target, so the equality checks that follow
                  // can succeed.
                  Sand3dModel.transform.position = Vector3.MoveTowards(Sand3dModel.transform.position, SandUpTarget1.position, movementSpeed);

                  // One particle is spawned per frame while the mesh is short of its target and
                  // the latch is off; the first load's particles last 2.5 seconds, the later
                  // loads' 4.5.
                  if (this.Sand3dModel.transform.position != this.SandUpTarget1.transform.position)
                  {
                     if (!stopSandParticle)//Sand down Particle effect
                     {
                        GameObject particel =Instantiate(this.SandPrefab, this.SandDropPosition.transform.position, this.SandDropPosition.transform.rotation);

                        Destroy(particel.gameObject, 2.5f);
                     }
                  }

                  // Only y is compared; reaching it latches particles off, empties the bucket and
                  // shows the switch button to advance the count.
                  if (this.Sand3dModel.transform.position.y == this.SandUpTarget1.transform.position.y)
                  {
                     this.stopSandParticle = true;

                     EcuvatorSandPickFillHandSand.SetActive(false);
                     SwitchToBtn.SetActive(true);
                  }

               }

               else if (EcuvatorCarFillHandSandCounter == 3)
               {

                  print("Fill Sand2");


                  float movementSpeed = SandUpspeed * Time.deltaTime;

                  Sand3dModel2.transform.position = Vector3.MoveTowards(Sand3dModel2.transform.position, SandUpTarget2.position, movementSpeed);

                  if (Sand3dModel2.transform.position != this.SandUpTarget2.transform.position)
                  {
                     if (!this.stopSandParticle)
                     {
                       GameObject particel= Instantiate(this.SandPrefab, this.SandDropPosition.transform.position, this.SandDropPosition.transform.rotation);
                        Destroy(particel.gameObject, 4.5f);
                     }
                  }

                  if (Sand3dModel2.transform.position.y == SandUpTarget2.transform.position.y)
                  {
                     this.stopSandParticle = true;

                     EcuvatorSandPickFillHandSand.SetActive(false);
                     SwitchToBtn.SetActive(true);
                  }

               }

               else if (EcuvatorCarFillHandSandCounter == 5)
               {

                  print("Fill Sand3");


                  float movementSpeed = SandUpspeed * Time.deltaTime;

                  Sand3dModel3.transform.position = Vector3.MoveTowards(Sand3dModel3.transform.position, SandUpTarget3.position, movementSpeed);


                  if (Sand3dModel3.transform.position != this.SandUpTarget3.transform.position)
                  {
                     if (!this.stopSandParticle)
                     {
                        GameObject particel=Instantiate(this.SandPrefab, this.SandDropPosition.transform.position, this.SandDropPosition.transform.rotation);
                        Destroy(particel.gameObject, 4.5f);
                     }
                  }


                  if (Sand3dModel3.transform.position.y == SandUpTarget3.transform.position.y)
                  {
                     this.stopSandParticle = true;

                     EcuvatorSandPickFillHandSand.SetActive(false);
                     SwitchToBtn.SetActive(true);
                  }

               }

               else if (EcuvatorCarFillHandSandCounter == 7)
               {

                  print("Fill Sand4");


                  float movementSpeed = SandUpspeed * Time.deltaTime;

                  // Same sequence for the fourth load, the last before the level-clear count.
                  Sand4dModel4.transform.position = Vector3.MoveTowards(Sand4dModel4.transform.position, SandUpTarget4.position, movementSpeed);


                  if (Sand4dModel4.transform.position != this.SandUpTarget4.transform.position)
                  {
                     if (!this.stopSandParticle)
                     {
                        GameObject particel= Instantiate(this.SandPrefab, this.SandDropPosition.transform.position, this.SandDropPosition.transform.rotation);
                        Destroy(particel.gameObject, 4.5f);
                     }
                  }


                  if (Sand4dModel4.transform.position.y == SandUpTarget4.transform.position.y)
                  {
                     this.stopSandParticle = true;

                     EcuvatorSandPickFillHandSand.SetActive(false);
                     SwitchToBtn.SetActive(true);
                  }

               }
            }
         }
      }
   }//End Update


   /// <summary>
   /// Tag checks alone set the flags, for any collider entering this trigger volume.
   /// </summary>
   void OnTriggerEnter (Collider other)//Trriger Enter
	{

      if (other.tag == "SandObj")
      {
         SandPick_Bool = true;
      }

      if (other.tag == "SandDropObj")
      {


         SandDrop_Bool = true;

      }
	}


	/// <summary>
	/// Exit clears the matching flag, stopping the pick or fill as soon as the hand leaves.
	/// </summary>
	void OnTriggerExit (Collider other)
	{

      if (other.tag == "SandObj")
      {
         SandPick_Bool = false;
      }

      if (other.tag == "SandDropObj")
      {
         SandDrop_Bool = false;

      }

   }

	/// <summary>
	/// Resets the particle latch and both flags, increments the counter, sets up colliders for the
	/// new stage, then moves the driving controls onto the bucket controls' position and rotation
	/// and hides the bucket controls and switch button. Trace: from count 3 a click gives 4,
	/// empties the bucket, enables the third pick collider and turns off the second drop area.
	/// </summary>
	public void CarControlsBtnClick()//To Move From Pick To Car Controls
	{
        stopSandParticle = false;

        GameManagerzz.MobileControlCounter= 1;

		SandDropPoint1AreaCollider.SetActive(false);

		ExcuvatorCarControls.SetActive (true);
		SandPick_Bool = false;

		SandDrop_Bool = false;

		// Incremented before the branch checks, so the stage is chosen by the new count.
		this.EcuvatorCarFillHandSandCounter++;


		if (EcuvatorCarFillHandSandCounter == 0)//Pick First Time
		{
         
			EcuvatorCarFillHandSand.SetActive (false);//Pick Innitial Not Active

         this.SandPickCollider.SetActive(true);//FillSandCar First Time

		}
		else if (EcuvatorCarFillHandSandCounter == 1)//Pick2
		{
			// Odd counts are carry stages: sand shows in the bucket and the pick collider just
			// used is turned off.
			EcuvatorCarFillHandSand.SetActive (true);

         this.SandPickCollider.SetActive(false);//FillSandCar First Time
      }
		else if (EcuvatorCarFillHandSandCounter == 2)//Drop2
		{
			EcuvatorCarFillHandSand.SetActive (false);
         // Even counts from 2 enable the next load's own pick collider, matching the heap Update
         // hides at that count.
         this.SandPickCollider2.SetActive(true);
      }
		else if (EcuvatorCarFillHandSandCounter == 3)//Pick3
		{

			EcuvatorCarFillHandSand.SetActive (true);
         this.SandPickCollider2.SetActive(false);
      }
		else if (EcuvatorCarFillHandSandCounter == 4)//Drop3
		{

			EcuvatorCarFillHandSand.SetActive (false);
         this.SandPickCollider3.SetActive(true);
         // A drop area is switched off once its load is delivered: counts 4, 6 and 8 do this for
         // areas 2, 3 and 4, and area 1 goes off on every click.
         this.SandDropPoint2AreaCollider2.SetActive(false);
      }

      else if (EcuvatorCarFillHandSandCounter == 5)//pick 4
      {

         EcuvatorCarFillHandSand.SetActive(true);
         this.SandPickCollider3.SetActive(false);
      }
      else if (EcuvatorCarFillHandSandCounter == 6)//drop 4
      {

         EcuvatorCarFillHandSand.SetActive(false);
         this.SandPickCollider4.SetActive(true);
         this.SandDropPoint3AreaCollider3.SetActive(false);
      }

      else if (EcuvatorCarFillHandSandCounter == 7)//pick 5
      {

         EcuvatorCarFillHandSand.SetActive(true);
         this.SandPickCollider4.SetActive(false);
      }
      else if (EcuvatorCarFillHandSandCounter == 8)//drop 5
      {
         // Count 8 follows the fourth delivery; it sets the shared level-clear flag and hides the
         // last pick collider, drop area and button-check object.
         GameManagerzz.LevelClear = true;
         this.EcuvatorCarFillHandSand.SetActive(false);

         this.SandPickCollider4.SetActive(false);

         this.SandDropPoint4AreaCollider4.SetActive(false);

         ButtonCheckObject.SetActive(false);



      }

      ExcuvatorCarControls.transform.position = ExcuvatorPickControls.transform.position;
		ExcuvatorCarControls.transform.rotation = ExcuvatorPickControls.transform.rotation;
		ExcuvatorPickControls.SetActive (false);

		// The first drop collider is enabled on every click where it is assigned.
		if (this.SandDropCollider != null)
		{
			SandDropCollider.SetActive (true);

		}

		// Drop colliders 2, 3 and 4 are enabled only on counts 3, 5 and 7, the carry stages for
		// loads two to four.
		if (this.EcuvatorCarFillHandSandCounter == 3)
		{

			if (this.SandDropCollider2 != null) 
			{
				SandDropCollider2.SetActive (true);

			}

		}
		if (this.EcuvatorCarFillHandSandCounter == 5)
		{

			if (this.SandDropCollider3 != null) 
			{
				SandDropCollider3.SetActive (true);

			}

		}
      if (this.EcuvatorCarFillHandSandCounter == 7)
      {

         if (this.SandDropCollider4 != null)
         {
            SandDropCollider4.SetActive(true);

         }

      }

      SwitchToBtn.SetActive (false);
	}

   public void MudHighLighterManager(int i)
   {

   }
}
