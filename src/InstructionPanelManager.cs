/*
 * Collects instruction sprites picked by the player into the Image slots under this object and a
 * matching list, then hands that list to the AlienInstructionManager found by name in Start. Clear
 * resets both panels and the write position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InstructionPanelManager : MonoBehaviour
{
    public Sprite BlankSprite;

    private Image[] instructionImages;

    private int index;

    private AlienInstructionManager alienInstructionManager;

    private List<Sprite> instructions = new List<Sprite>();
    
    // Start is called before the first frame update
    void Start()
    {
        instructionImages = gameObject.GetComponentsInChildren<Image>();
        alienInstructionManager = GameObject.Find("Alien Instructions Panel").GetComponent<AlienInstructionManager>();
    }

    public void NextInstruction(Sprite sprite)
    {
        // Picks beyond the slot count are ignored, which also keeps the list no longer than this
        // panel's images.
        if (index < instructionImages.Length)
        {
            instructionImages[index].sprite = sprite;
            instructions.Add(sprite);
            index++;
        }
    }

    public void SendTransmission()
    {
        alienInstructionManager.ReceiveInstructions(instructions);
    }

    public void Clear()
    {
        instructions.Clear();
        for (int i = 0; i < instructionImages.Length; i++)
        {
            instructionImages[i].sprite = BlankSprite;
        }
        index = 0;
        alienInstructionManager.Clear();
    }
}
