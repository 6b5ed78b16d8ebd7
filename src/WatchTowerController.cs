/*
 * Turns a searchlight toward a target and back again. A target stored in cacheTarget before the
 * tower exists is picked up in Awake. SetTarget and ResetState each stop any running coroutine
 * first, so following and resetting never run together. Following stops the idle animation and
 * turns the light each frame. Once the target is gone, the reset turns the light back to its
 * starting yaw and then replays the animation from the beginning.
 */
using System.Collections;
using UnityEngine;

public class WatchTowerController : MonoBehaviour {

    /// <summary>
    /// Cleared in OnDestroy, so it is null while no tower exists.
    /// </summary>
    public static WatchTowerController instance;
    public static Transform cacheTarget;

    private Animation _animation;
    private Transform _searchlight;

    Animation animation
    {
        get
        {
            if (_animation == null)
                _animation = transform.Find("eff").GetComponent<Animation>();
            return _animation;
        }
    }

    Transform searchlight
    {
        get
        {
            if (_searchlight == null)
                _searchlight = transform.Find("eff/tanzhaodeng2_03");
            return _searchlight;
        }
    }

    private Vector3 originalEulerAngles = new Vector3(0f, -90f, 0f);

    void Awake()
    {
        instance = this;
        if (cacheTarget != null)
            SetTarget(cacheTarget);
    }

    public void OnDestroy()
    {
        instance = null;
    }

    public void SetTarget(Transform target) {
        StopAllCoroutines();
		StartCoroutine(FollowTarget(target));
	}

	public void ResetState() {
        StopAllCoroutines();
		StartCoroutine(ResetTarget());
	}
	
	IEnumerator FollowTarget(Transform target) {
        animation.Stop();
        animation.enabled = false;

		float horizontalStepValue = 20f;
		
		// A destroyed target compares equal to null, which ends the loop and starts the reset.
		while (target != null) {
            //转换为水平方向
            Vector3 finalHorizontalDir = searchlight.position - target.position;
            // Both directions are flattened, so only the horizontal turn is compared.
            finalHorizontalDir.y = 0;
            Vector3 horizontalForward = searchlight.forward;
            horizontalForward.y = 0;
			
			//计算夹角
			float angle = Vector3.Angle(horizontalForward, finalHorizontalDir);
			float dot = Vector3.Dot(horizontalForward, finalHorizontalDir);
			Vector3 cross = Vector3.Cross(horizontalForward, finalHorizontalDir);
			// Vector3.Angle is never negative, so the sign of cross.y supplies the turning
			// direction.
			if (cross.y < 0) {
				angle *= -1;
			}
			// Turns at most 20 degrees per frame, so a 50 degree gap closes as 20, 20, then 10.
			if (Mathf.Abs(angle) > horizontalStepValue) {
				if (angle > 0) {
					searchlight.Rotate(searchlight.up, horizontalStepValue);
				} else if (angle < 0) {
					searchlight.Rotate(searchlight.up, -horizontalStepValue);
				}
			} else {
				searchlight.Rotate(searchlight.up, angle);
			}
			yield return 0;
		}
		ResetState();
	}

	IEnumerator ResetTarget() {
		float stepValue = 10f;
		float finalValue = originalEulerAngles.y;
		float currentValue = searchlight.localEulerAngles.y;
		// localEulerAngles lie in [0, 360), so the -90 start becomes 270 and both yaws are
		// compared in one range.
		if (finalValue < 0) {
			finalValue += 360f;
		}
		if (currentValue < 0) {
			currentValue += 360f;
		}
		float delteValue = finalValue - currentValue;
		// This takes the short way round: current 30 and final 270 give 240, which becomes -120.
		// That is covered by eleven 10-degree steps and a final -10.
		if (delteValue > 180f) {
			delteValue -= 360f;
		}
		while (Mathf.Abs(delteValue) > stepValue) {
			if (delteValue > 0) {
				searchlight.Rotate(0, stepValue, 0);
				delteValue = delteValue - stepValue;
			} else if (delteValue < 0) {
				searchlight.Rotate(0, -stepValue, 0);
				delteValue = delteValue + stepValue;
			}
			yield return 0;
		}
		searchlight.Rotate(0, delteValue, 0);
		// The animation restarts one frame after the last turn.
		yield return 0;
        animation.Rewind();
        animation.enabled = true;
        animation.Play();
	}
}
