/*
 * Picks one horizontal scale factor from the camera's aspect ratio when the object starts, then
 * multiplies the x of every assigned transform by it. For toScale that is localScale.x; for
 * toReposition and toCenter it is position.x. y and z are left untouched. The work runs once in
 * Start, so a later change of aspect is not picked up.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
	public Transform[] toScale;
	public Transform[] toReposition;
    public Transform[] toCenter;
    public float scale4x5; //0.8003731f
	public float scale3x4; //0.75
	public float scale2x3; //0.6660448f
    public float scale10x16; //0.625
    public float scale9x16; //0.5634328f
    public float scale16x9; //1.777778f
    public float scale3x5; //0.6007463f
    public float scaleNOOKTablet; //0.5858209f
    public float scaleNOOKTablet2; //0.5391791f (like 9x16 but more square)

    /// <summary>
    /// CalculateAspectRatio sets this before Start applies it.
    /// </summary>
    private float scaleFactor;

    // Use this for initialization
    void Start()
    {
        CalculateAspectRatio();
		foreach (Transform t in toScale)
		{
			// Example: with a factor of 0.5634328, an x scale of 2 becomes about 1.127.
			t.localScale = new Vector3(t.localScale.x * scaleFactor, t.localScale.y, t.localScale.z);
		}
		foreach (Transform t in toReposition)
		{
			t.position = new Vector3(t.position.x * scaleFactor, t.position.y, t.position.z);
		}
        foreach (Transform t in toCenter)
        {
            t.position = new Vector3(t.position.x * scaleFactor, t.position.y, t.position.z);
        }
    }
    void Update()
    {
    }

    /// <summary>
    /// Branches are tested in order, and the first target within 0.01 of the aspect wins, so close
    /// targets shadow each other. An aspect of 0.66 is 0.006 from 0.6660448 and takes scale2x3
    /// before the 0.6586621 branch is reached. An aspect of 0.652 misses every earlier target and
    /// takes scale10x16 through that branch. A 1080x1920 portrait screen has aspect 0.5625, 0.0009
    /// from 0.5634328, and gets scale9x16.
    /// </summary>
    void CalculateAspectRatio()
    {
        if (Mathf.Abs(Camera.main.aspect - 0.8003731f) < 0.01f)
        {
            //4x5 = 0.8003731 5x4
            scaleFactor = scale4x5;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.75f) < 0.01f)
        {
            //3x4 = 0.75 4x3
            scaleFactor = scale3x4;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6660448f) < 0.01f)
        {
            //2x3 = 0.6660448 3x2
            scaleFactor = scale2x3;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.625f) < 0.01f)
        {
            // 10x16 = 0.625 16x10
            scaleFactor = scale10x16;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.5634328f) < 0.01f)
        {
            // 9x16 = 0.5634328 16x9
            scaleFactor = scale9x16;
        }
        else if (Mathf.Abs(Camera.main.aspect - 1.777778f) < 0.01f)
        {
            // 16x9 = 1.777778 9x16
            scaleFactor = scale16x9;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6007463f) < 0.01f)
        {
            // 3x5 = 0.6007463 5x3
            scaleFactor = scale3x5;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.5858209f) < 0.01f)
        {
            // 5x8.5 = 0.5858209 8.5x5
            scaleFactor = scaleNOOKTablet;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.5391791f) < 0.01f)
        {
            // 5x9.25 = 0.5391791 9.25x5
            scaleFactor = scaleNOOKTablet2;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6586621f) < 0.01f)
        {
            // portable 16x9 = 0.6586621
            scaleFactor = scale10x16;
        }
        else if (Mathf.Abs(Camera.main.aspect - 0.6486486f) < 0.01f)
        {
            // portable 3x5 = 0.6486486
            scaleFactor = scale3x5;
        }
        else
        {
            print("Aspect Ratio not found");
            // Any aspect matching none of the targets ends here with a fixed factor of 1.5.
            scaleFactor = 1.5f;
        }
    }
}
