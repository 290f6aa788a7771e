using UnityEngine;
using TMPro;

/// <summary>
/// Swaps the TextMeshPro sprite set on this object's text once, when the object starts.
/// </summary>
public class ChangeSpriteSet : MonoBehaviour
{
    public TMP_SpriteAsset spriteAsset;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TMP_Text>().spriteAsset = spriteAsset; //change this object's sprite set when this object is first activated
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
