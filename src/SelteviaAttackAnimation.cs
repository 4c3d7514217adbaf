/*
 * Drives the summoned fighter's attack as a small state machine shared between Update, coroutines
 * and methods called by name. Attack detaches it and curves it in toward attackPosition. Update
 * then flies it straight there, stops it, and turns it to a fixed angle. Laser callbacks damage
 * the boss through the SelteviaGoController singleton. A random-attack loop follows: it flies to a
 * random pose, punches bullets at random aim nodes, and repeats until the boss is flagged dead,
 * then plays the exit animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelteviaAttackAnimation : MonoBehaviour {

    /// <summary>
    /// Update has per-frame work only for MoveToPosition, TurnToFaceBoss and RandomAttackMove; the
    /// other values mark waits while coroutines or animations run.
    /// </summary>
    private enum SELTEVIAStatus{
        None,
        Turning,
        MoveToPosition,
        TurnToFaceBoss,
        ToAttackPose,
        RandomAttackMove,
        RandomAttacking,
        Ending
    }

    public Transform attackPosition;
    public Transform middleToPosition;
    public AnimationCurve turningCurve;
    public float turningTime=2f;
    public Transform attackDirection;

    private SELTEVIAStatus status;

    /// <summary>
    /// Shared heading: the turning coroutine, the MoveToPosition branch and FlyToRandomAttackPoint
    /// write it, and the RandomAttackMove branch reads it.
    /// </summary>
    private Vector3 moveDir=Vector3.zero;
    private float moveSpeed=1f;

    /// <summary>
    /// Lerp fraction for TurnToFaceBoss; it grows 0.5 per second, so the turn ends after about two
    /// seconds and it resets to 0.
    /// </summary>
    private float updateT;

    /// <summary>
    /// Fixed world-space Euler target (20, 0, 0) for the turn, whatever the fighter's heading.
    /// </summary>
    private Vector3 toRotation=new Vector3(20f,0f,0f);

    public AnimationCurve exitCurve;
    public float exitAnimTime=1f;
    public float exitYmoveAmount=5f;
    public Animator _animator;

    public GameObject laserBeam;
    public GameObject burstNova;
    public GameObject laserPattern;



    public Transform[] randomAttackPoses;
    public Transform lookAtBossPoint;
    public Transform[] randomAttackAimNodes;
    public GameObject randomAttackBullet;
    public Transform leftFistPoint;
    public Transform rightFistPoint;
    public float randomAttackMoveSpeed=1f;
    private Vector3 randomAttackPos;


	void Attack () {
        // Detached so the former parent's movement no longer carries it during its own flight.
        transform.parent = null;
        status =SELTEVIAStatus.Turning;
        StartCoroutine(TurnToAttackPosition());
        Debug.Log("SELTEVIA Go ATTACKING!");
    }
	
	// Update is called once per frame
	void Update () {
        if (status == SELTEVIAStatus.MoveToPosition)
        {
            moveDir = (attackPosition.position - transform.position).normalized;
            transform.position += moveDir * moveSpeed * Time.deltaTime;

            // Within 0.05 units it snaps exactly onto the point, switches to turning and starts
            // the fly-stop animation.
            if (Vector3.Distance(transform.position,attackPosition.position)<0.05f)
            {
                transform.position = attackPosition.position;
                status = SELTEVIAStatus.TurnToFaceBoss;
                _animator.CrossFade("05 Fly Stop",0.1f);
            }
        }
        else if (status == SELTEVIAStatus.TurnToFaceBoss)
        {
            // Lerping from the current rotation with a growing fraction makes the turn close in
            // faster than linear.
            transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(toRotation),updateT);
            updateT += (Time.deltaTime * 0.5f);
            if (updateT > 1)
            {
                updateT = 0;
                status = SELTEVIAStatus.ToAttackPose;
            }
        }
        else if (status == SELTEVIAStatus.RandomAttackMove)
        {
            transform.position += moveDir * randomAttackMoveSpeed * Time.deltaTime;
            transform.LookAt(lookAtBossPoint);

            // Reaching the pose starts one fist attack; the status stops this branch until the
            // loop picks a new point.
            if (Vector3.Distance(transform.position,randomAttackPos)<0.05f)
            {
                status = SELTEVIAStatus.RandomAttacking;
                DoRandomAttacking();
            }

            // Checked every move frame, so a boss death mid-flight cuts the loop with the exit
            // animation.
            if (SelteviaGoController._instance.isBossDead)
            {
                _animator.CrossFade("09 Exit", 0.3f);
                status = SELTEVIAStatus.Ending;
            }

        }

    }

    IEnumerator TurnToAttackPosition(){
        // The facing point walks from middleToPosition to attackPosition along turningCurve while
        // the fighter moves toward it at moveSpeed; e.g. turningTime 2 at 60 fps gives 120 frames.
        int frames = (int)(turningTime/Time.smoothDeltaTime);
        float step = 1f/frames;
        float t =-step;


        Vector3 faceToPos = Vector3.zero;

        for (int i = 0; i <= frames; i++)
        {
            t +=step;
            faceToPos = Vector3.Lerp(middleToPosition.position,attackPosition.position,turningCurve.Evaluate(t));
            moveDir = (faceToPos - transform.position).normalized;
            transform.LookAt(faceToPos);
            transform.position += moveDir * moveSpeed * Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        faceToPos = Vector3.Lerp(middleToPosition.position, attackPosition.position, turningCurve.Evaluate(t));
        moveDir = (faceToPos - transform.position).normalized;
        status = SELTEVIAStatus.MoveToPosition;


    }


    /// <summary>
    /// Fades animator layer 1 in over half a second, cross-fades to the attack pose, and after 0.5
    /// s shows the laser pattern and makes it Grow.
    /// </summary>
    IEnumerator FlyStopEnd(){
        StartCoroutine(FadeBodyLoop(0,1));
        _animator.CrossFade("07 To Attack Pose",0.3f);

        yield return new WaitForSeconds(0.5f);

        laserPattern.SetActive(true);
        laserPattern.SendMessage("Grow");


    }



    /// <summary>
    /// Moves the pattern into place, charges the beam after 1 s and shrinks the pattern 1.4 s
    /// later, then deals 50 hits of 1 damage 0.05 s apart, about 2.5 s in all. It then ends the
    /// beam, sends interrupt to the boss FSM, shows the burst and deals 100 more damage before
    /// playing the end pose 2 s later.
    /// </summary>
    IEnumerator ToAttackPoseEnd(){

        laserPattern.SendMessage("MoveToPos");
        yield return new WaitForSeconds(1f);
        laserBeam.SendMessage("StartCharge");
        yield return new WaitForSeconds(1.4f);

        laserPattern.SendMessage("Shrink");

        for (int i = 0; i < 50;i++){
            SelteviaGoController._instance.damageBoss(1);
            yield return new WaitForSeconds(0.05f);
        }
        laserBeam.SendMessage("EndCharge");
        SceneReferenceManager._instance.bossFsm.SendEvent("interrupt");
        burstNova.SetActive(true);
        SelteviaGoController._instance.damageBoss(100);
        yield return new WaitForSeconds(2f);

        _animator.Play("08 End Attack Pose");


    }

    /// <summary>
    /// Fades layer 1 back out while the random-attack loop starts at once.
    /// </summary>
    private void EndAttackPoseEnd(){
        StartCoroutine(FadeBodyLoop(1, 0));

        StartRandomAttack();

    }

    IEnumerator FadeBodyLoop(float fromValue,float toValue){
        int frames = (int)(0.5f / Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -1f*step;

        for (int i = 0; i <= frames;i++){
            t += step;
            _animator.SetLayerWeight(1,Mathf.Lerp(fromValue,toValue,t));
            yield return new WaitForEndOfFrame();
        }
    }

    void StartRandomAttack(){
        FlyToRandomAttackPoint();
    }


    /// <summary>
    /// Entry and repeat point of the random loop. A boss already flagged dead plays the exit
    /// animation instead of picking another pose.
    /// </summary>
    void FlyToRandomAttackPoint(){
        if (SelteviaGoController._instance.isBossDead)
        {
            _animator.CrossFade("09 Exit", 0.3f);
            return;
        }
        _animator.CrossFade("06 Attack Body Loop",0.3f);
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1.
        randomAttackPos = randomAttackPoses[UnityEngine.Random.Range(0,randomAttackPoses.Length)].position;
        // A pick within 0.05 of the current spot is drawn again, so each flight goes to a point
        // other than where it stands.
        if (Vector3.Distance(transform.position,randomAttackPos)<0.05f)
        {
            FlyToRandomAttackPoint();
        }else{
            moveDir = (randomAttackPos - transform.position).normalized;
            status = SELTEVIAStatus.RandomAttackMove;
        }
    }

    void DoRandomAttacking(){
        _animator.CrossFade("12 Attack Fist", 0.2f);
    }

    /// <summary>
    /// Each finished fist attack leads straight into the next flight.
    /// </summary>
    private void RandomAttackingEnd(){
        FlyToRandomAttackPoint();
    }

    private void LeftPunch()
    {
        // The bullet is spawned at the left fist and only turned to face a random aim node.
        GameObject tempBullet = Instantiate(randomAttackBullet, leftFistPoint.position, Quaternion.identity);
        tempBullet.transform.LookAt(randomAttackAimNodes[Random.Range(0,randomAttackAimNodes.Length)]);

    }

    private void RightPunch()
    {
        GameObject tempBullet = Instantiate(randomAttackBullet, rightFistPoint.position, Quaternion.identity);
        tempBullet.transform.LookAt(randomAttackAimNodes[Random.Range(0, randomAttackAimNodes.Length)]);
    }

    IEnumerator ExitFly()
    {
        // Raises it by exitYmoveAmount shaped by exitCurve over exitAnimTime, keeping the x and z
        // it had at the start.
        int frames = (int)(exitAnimTime / Time.smoothDeltaTime);
        float step = 1f / frames;
        float t = -1f * step;

        Vector3 tempPos = transform.position;
        float nowY = transform.position.y;

        for (int i = 0; i <= frames;i++){
            t += step;
            tempPos.y = nowY+ exitYmoveAmount* exitCurve.Evaluate(t);
            transform.position = tempPos;
            yield return new WaitForEndOfFrame();
        }
    }
}
