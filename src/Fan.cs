using UnityEngine;

public class Fan : MonoBehaviour 
{
    public float RotateSpeed = 200;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, RotateSpeed * Time.deltaTime);
    }
}
