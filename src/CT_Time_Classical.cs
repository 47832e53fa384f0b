using UnityEngine;

public class CT_Time_Classical :MonoBehaviour
{
    private Vector3 arrowStartPosition=new Vector3(0.32f,0.735f,6);
    private const float one_distance=0.15f;
    private float startTime;
    private int baseCount;
    void Awake()
    {
    }//end function
    
    public float start()
    {
        startTime=Time.time;
        baseSignRun();
        return startTime;
    }//end function
    
    public void baseSignRun()
    {
    }
    
    void Update()
    {
    }
    
    //指针在某个位置时停止了
    public void pauseArrow()
    {
        float dtime=Time.time-startTime;
        // Any stop before 5.5 seconds gives a single, 5.5 to 9 seconds gives a double, and
        // anything later gives a triple.
        if(dtime<2.5f)
        {
            baseCount=1;
        }//end if
        else if(dtime>=2.5f&&dtime<=5.5f)
        {
            baseCount=1;
        }//end elseif
        else if(dtime>5.5f&&dtime<=9f)
        {
            baseCount=2;
        }//end elseif
        else
        {
            baseCount=3;
        }//end else
        // The result is never more than 3, so this meter never yields a home run.
        if(baseCount>3)
        {
            baseCount=3;
        }//end if
    }
    
    /// <summary>
    /// The index argument is ignored, and the value from the last pauseArrow call is returned.
    /// </summary>
    public int end(int index)
    {
        return baseCount;
    }//end function
}
