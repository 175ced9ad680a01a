using System;
using UnityEngine;

public class Coin : MonoBehaviour
{
    public float velocity = 20;

    private Vector3 _startPosition;

    private float length;

    private float speed;
    public Vector3 target;

    public double value;

    private float timeDelta;

    private float offset;

    private int count;
    
    
    void OnEnable()
    {
        _startPosition = transform.position;
        speed = 2.5f;
        step = Enums.Coin2AnimationStep.BOUNCE;
        count = 0;
        timeDelta = UnityEngine.Random.Range(1f, 1.5f);
        
    }

    float cc;
    private float time = 0;
    private float ampl = 40;
    float h;
    Enums.Coin2AnimationStep step = Enums.Coin2AnimationStep.BOUNCE;
    void Update()
    {
        // BOUNCE eases up to 40 units above the start point and ends once within 2 units (squared
        // distance 4).
        if (step == Enums.Coin2AnimationStep.BOUNCE)
        {
            transform.position = Vector3.Lerp(transform.position, _startPosition + new Vector3(0, ampl, 0), Time.deltaTime * speed);
            transform.Rotate( 300 * Time.deltaTime, 300 * Time.deltaTime, 300 * Time.deltaTime);


            if ((_startPosition + new Vector3(0, ampl, 0) - transform.position).sqrMagnitude < 4f)
            {
                _startPosition = transform.position;
                // Sideways offset of 50 to 64 units, to the left or right with equal chance.
                offset = UnityEngine.Random.Range(50, 65) * (UnityEngine.Random.Range(0f, 1f) < 0.5f ? 1: -1);
                from = transform.position + new Vector3(offset, 10, 0);;

                Vector3 intersection;
                
                
                // The direction argument has no effect because the method replaces it with a fixed
                // vector.
                LinePlaneIntersection( out intersection, transform.position, (_startPosition + new Vector3(offset, 10, 0) - transform.position).normalized, 
                    new Vector3(_startPosition.x,0,_startPosition.z), 
                    _startPosition);

                up = intersection;
                h = Vector3.Distance(from, up);

                step = Enums.Coin2AnimationStep.TIME_GAP;
                time = 0;
                speed = 2;
            }
            else
                return;
            
            return;
        }
        
        if (step == Enums.Coin2AnimationStep.TIME_GAP)
        {
            time += Time.deltaTime;
                
            // Duration scales with distance: at speed 2 and h = 60 it takes one second.
            transform.position = Vector3.Lerp(_startPosition, up, Mathf.Clamp01(time * speed / (h/30)));
            transform.Rotate( 300 * Time.deltaTime, 300 * Time.deltaTime, 300 * Time.deltaTime);


            // The post-increment lets the first arrival go back to BOUNCE for a second bounce; the
            // arrival that sees count equal to 1 goes on to FLEW.
            if (Vector3.Distance(transform.position, up)< 4 && count++ != 1)
            {
                _startPosition = transform.position;
                time = 0;
                speed = 2.5f;
                from = transform.position;
                up = (_startPosition + new Vector3(0, ampl, 0));
                step = Enums.Coin2AnimationStep.BOUNCE;
            } else if (Vector3.Distance(transform.position, up) < 4)
            {
                time = 0;

                _startPosition = transform.position;
                
                speed = 4.5f;
                
                endPosition = target;

                h = Vector3.Distance(from, target); 
                
                
                step = Enums.Coin2AnimationStep.FLEW;
            }
            else
                return;
        
            
        }
        
       time += Time.deltaTime;

       // Speed 4.5 over h = 90 gives p = 1 after one third of a second.
       float p = Mathf.Clamp01(time * speed / (h/60));
       
       // A quadratic curve from the start through up to the target, where p = 1 lands it; the
       // counter then adds the coin's value.
       transform.position =
           (1 - p) * (1 - p) * (_startPosition) + 
           p * p * target + 
           2 * (1 - p) * p * up;
       if (p >= 1)
       {
           FindObjectOfType<CounterTextInt>().Add((int)value);
           Destroy(gameObject);
       }

    }

    private Vector3 from;

    private Vector3 up;

    private Vector3 endPosition;
    
    public static bool LinePlaneIntersection (out Vector3 intersection, Vector3 linePoint, Vector3 lineVec, Vector3 planeNormal,   Vector3 planePoint) {
  
        //return by out
        intersection = Vector3.zero;
 
        //calculate the distance between the linePoint and the line-plane intersection point
        
        lineVec = new Vector3(0.1f, 0.8f, 0).normalized;
        
        float dotNumerator = Vector3.Dot(planePoint - linePoint, planeNormal);
        float dotDenominator = Vector3.Dot(lineVec, planeNormal);
 
        //line and plane are not parallel
        if (dotDenominator != 0.0f) {
            // Distance along the normalized direction from linePoint to the plane.
            float length =  dotNumerator / dotDenominator;
 
            //create a vector from the linePoint to the intersection point
            Vector3 vector =  lineVec.normalized * length;
 
            //get the coordinates of the line-plane intersection point
            intersection = linePoint + vector;
            
            return true;
        } else {
            
            //output not valid
            return false;
        }
   }
    
}
