using UnityEngine;

/// <summary>
/// Floats above the next target in list and bounces up and down.
/// </summary>
public class Arrow : MonoBehaviour
{

    public float Speed = 1;
    public float Distance = 10;
    private float Travel;

    public GameObject[] list;

    private int count;
    private int lastIndex;
    private Vector3 target;

	void Start ()
	{
        // The last entry is never checked for null, so the arrow moves on to it once all the
        // earlier targets are gone.
        lastIndex = list.Length-1;
        count = 0;

        // The base height is 2 units above the arrow's starting local height.
        Travel = gameObject.transform.localPosition.y+2;
	}
	
	void Update ()
	{
        CheckArrow();
        target = list[count].transform.position;

        // PingPong moves between 0 and Distance. At Speed 1 and Distance 10, one full cycle takes
        // 20 s.
        transform.position = new Vector3(target.x, Mathf.PingPong(Time.time * Speed, Distance)+Travel, target.z);
	}

    /// <summary>
    /// count becomes the index of the first live target among the checked entries, in whatever
    /// order the earlier targets were destroyed.
    /// </summary>
    void CheckArrow()
    {
        count = 0;
        for (int i = 0; i < lastIndex; i++)
        {
            if (list[i] == null && count == i)
            {
                count++;
            }
        }
    }

}
