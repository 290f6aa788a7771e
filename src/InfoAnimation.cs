using UnityEngine;

public class InfoAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void InfoTextTriggerDisappear()
    {
        // The Animator must have a trigger parameter named exactly InfoShrink.
        GetComponent<Animator>().SetTrigger("InfoShrink");
    }
}
