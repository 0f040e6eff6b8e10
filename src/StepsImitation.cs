/*
 * Plays footstep sounds on a timer while not stopped. SetWalkDelay and SetRunDelay pick the
 * interval and start stepping; Stop halts it. Each step casts a ray up to 4 units straight down
 * from this object's position and plays a random sound from the set matching the hit collider's
 * tag: grass, stairs, floor or floorB. Any other tag, or no hit, is silent.
 */
using UnityEngine;

public class StepsImitation : MonoBehaviour
{
    public PlaySound playSound;

    public float runDelay = 0.25f;
    public float walkDelay = 0.5f;
    public float curDelay;

    public bool isStoped = true;

    float stepLast;

    private void Start()
    {
        // Sets walking pace but leaves isStoped true, so no steps play until a Set call.
        curDelay = walkDelay;
    }

    private void Update()
    {
        if (!isStoped)
        {
            float time = Time.time;
            // stepLast keeps the time of the previous step, so resuming after a long stop steps on
            // the next frame. Walking then steps every 0.5 s.
            if (time >= stepLast + curDelay)
            {
                MakeStep();
                // Stamping with the frame time rather than adding curDelay means a slow frame
                // lengthens that interval instead of being made up later.
                stepLast = time;
            }
        }
    }

    public void MakeStep()
    {
        StepCastAndPlay();
    }

    public void SetRunDelay()
    {
        curDelay = runDelay;
        isStoped = false;
    }

    public void SetWalkDelay()
    {
        curDelay = walkDelay;
        isStoped = false;
    }

    public void Stop()
    {
        isStoped = true;
    }

    StringSet empty = new StringSet();
    private Ray tmpRay;
    private StringSet _floorTags;
    private StringSet floorTags
    {
        get
        {
            if (_floorTags == null)
            {
                _floorTags = new StringSet();

                _floorTags.Add("Grass");
                _floorTags.Add("Stairs");
                _floorTags.Add("Floor");
                _floorTags.Add("FloorB");
            }
            return _floorTags;
        }
    }

    public void StepCastAndPlay()
    {
        tmpRay.origin = transform.position;
        tmpRay.direction = Vector3.down;

        RaycastHit hit;
        // Only colliders within 4 units below count, and Physics.Raycast does not report a
        // collider the ray starts inside.
        if (Physics.Raycast(tmpRay, out hit, 4))
        {
            var tag = hit.collider.tag;
            switch (tag)
            {
                case "Grass":
                    playSound.PlayRand("grass");
                    break;
                case "Stairs":
                    playSound.PlayRand("stairs");
                    break;
                case "Floor":
                    playSound.PlayRand("floor");
                    break;
                case "FloorB":
                    playSound.PlayRand("floorB");
                    break;
            }
        }
    }
}
