/*
 * Walks the object through its patrol points in order at walkSpeed units per second, going back to
 * the first after the last, while playing the walk clip. When the next point is within one frame's
 * step, the object snaps onto it instead of overshooting; otherwise it turns to face the point and
 * moves forward.
 */
using UnityEngine;

public class PatrolBehavior : MonoBehaviour
{
    public Transform[] patrolPoints;
    public AnimationClip walkAnim;
    public float walkSpeed = 1.5f;
    int nextPoint;

    void Update()
    {
        animation.Play(walkAnim.name, PlayMode.StopAll);
        Vector3 toPoint = patrolPoints[nextPoint].position - transform.position;
        float step = walkSpeed * Time.deltaTime;
        if (toPoint.magnitude <= step)
        {
            transform.position = patrolPoints[nextPoint].position;
            nextPoint = (nextPoint + 1) % patrolPoints.Length;
        }
        else
        {
            transform.forward = toPoint;
            transform.Translate(Vector3.forward * step);
        }
    }
}
