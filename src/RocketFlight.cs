using UnityEngine;

[System.Serializable]
public class RocketFlight : MonoBehaviour
{
    /// <summary>
    /// Static values are shared by every RocketFlight, so with several rockets the last one updated
    /// wins.
    /// </summary>
    public static  int rotationx;//not showing in inspector since static
    public static float rotationy;//not showing in inspector since static
    public static float rotationz;//not showing in inspector since static
    public float positionx;//showing in inspector, not changed between scenes
    public static float positiony;//not showing in inspector since static
    public float positionz;//showing in inspector, not changed between scenes
    public float acceleration = 0;
    public float myVertSpeed = 80;
    public float mySpinSpeed = 80;
    public static float speed;//not showing in inspector since static
    
    public float rightleftsoft;
    public float rightleftsoftabs;
    public float divesalto;
    public float diveblocker;
   
    
    void Update ()
    {
		// The cast truncates the pitch to whole degrees.
		rotationx = (int)transform.eulerAngles.x;
        rotationy = transform.eulerAngles.y;
        rotationz = transform.eulerAngles.z;
        positionx = transform.position.x;
        positiony = transform.position.y;
        positionz = transform.position.z;
        transform.Rotate(0, Time.deltaTime * 100 * (rightleftsoft), 0, Space.World);
        // Pitch and roll input is scaled by 1 - rightleftsoftabs - diveblocker; when those sum to
        // 1 the input has no effect.
        transform.Rotate(0, 0, Time.deltaTime * mySpinSpeed * (1f - (rightleftsoftabs) - diveblocker) * Input.GetAxis("Vertical") * 1f, Space.Self);
        transform.Rotate((Time.deltaTime * mySpinSpeed * (1f - (rightleftsoftabs) - diveblocker) * (Input.GetAxis("Horizontal")) * 1f), 0, 0, Space.Self);
        // Uses the speed set last frame, since speed only takes acceleration on the next line;
        // climbs along local y at speed / 20 per second.
        transform.Translate(0, (speed / 20) * Time.deltaTime, 0);
        speed = acceleration;
    }
}
