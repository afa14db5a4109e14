/*
 * Shows received instruction sprites on the Image components under this object and can reset them
 * all to a blank sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AlienInstructionManager : MonoBehaviour
{
    public Sprite BlankSprite;

    private Image[] instructionImages;
    // Start is called before the first frame update
    void Start()
    {
        instructionImages = gameObject.GetComponentsInChildren<Image>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ReceiveInstructions(List<Sprite> instructions)
    {
        // Fills slots from the first; later slots keep their old sprite, and the list may not be
        // longer than the image count.
        for (int i = 0; i < instructions.Count; i++)
        {
            instructionImages[i].sprite = instructions[i];
        }
    }

    public void Clear()
    {
        for (int i = 0; i < instructionImages.Length; i++)
        {
            instructionImages[i].sprite = BlankSprite;
        }
    }
}
