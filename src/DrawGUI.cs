using UnityEngine;

/// <summary>
/// Holds the last instance that ran Awake; OnGUI and DrawRect draw nothing.
/// </summary>
public class DrawGUI : MonoBehaviour {
    public static DrawGUI Instance = null;
    //test
    public BoardRect Rect;




    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        
    }

    public void DrawRect(BoardRect rect)
    {
    }
}
