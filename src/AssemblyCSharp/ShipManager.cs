/*
 * Steps the ship by moveIncrement in local space while tracking its tile in a row-column grid.
 * PerformAction builds the target position, Move rejects targets outside fixed bounds, and
 * Collision checks the neighbouring tile: a collidable one deals its damage and blocks the move,
 * otherwise the grid indices advance. Only accepted moves change the transform and cost fuel.
 * tileArray is built in Start, so actions need Start to have run.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
public enum ShipActions
{
    /// <summary>
    /// Shoot has no case in PerformAction, so it does nothing.
    /// </summary>
    Up = 1, Down = 2, Left = 3, Right = 4, Shoot = 5
}
}

public class ShipManager : MonoBehaviour
{
    public GameObject StarMap;
    public GameObject Tiles;
    public Slider Fuel;
    public Slider Damage;
    public float moveIncrement = 100;
    private float xLowerBound;
    private float xUpperBound;
    private float yLowerBound;
    private float yUpperBound;
    private TileObject[,] tileArray;
    private int xCurrent;
    /// <summary>
    /// Row and column of the ship's current tile, rows first, starting at row 2, column 0.
    /// </summary>
    private int yCurrent = 2;

    // Start is called before the first frame update
    void Start()
    {
        xLowerBound = -500f;
        xUpperBound = 500;
        yLowerBound = -200;
        yUpperBound = 300;
        
        InitializeTileArray();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PerformAction(ShipActions action)
    {
        switch (action)
        {
            case ShipActions.Up:
                Move(new Vector3(transform.localPosition.x, transform.localPosition.y + moveIncrement, transform.localPosition.z), action);
                break;
            case ShipActions.Down:
                Move(new Vector3(transform.localPosition.x, transform.localPosition.y - moveIncrement, transform.localPosition.z), action);
                break;
            case ShipActions.Left:
                Move(new Vector3(transform.localPosition.x - moveIncrement, transform.localPosition.y, transform.localPosition.z), action);
                break;
            case ShipActions.Right:
                Move(new Vector3(transform.localPosition.x + moveIncrement, transform.localPosition.y, transform.localPosition.z), action);
                break;
        }
    }

    private void Move(Vector3 newPosition, ShipActions direction)
    {
        // Bounds are checked before Collision, so an off-map move neither damages the ship nor
        // changes the grid indices.
        if (newPosition.x < xLowerBound || newPosition.x > xUpperBound || newPosition.y < yLowerBound ||
            newPosition.y > yUpperBound)
        {
            //boundary breached
            return;
        }

        // A false result means Collision has already moved the indices, so the transform and the
        // indices change together.
        if (!Collision(direction))
        {
            transform.localPosition = newPosition;
            Debug.Log("xcurrent: " + xCurrent + " ycurrent: " + yCurrent);
            Fuel.value -= 5;
        }
        else
        {
            Debug.LogError("Collision!!");
        }
    }

    /// <summary>
    /// Rows grow downward, so Down increments yCurrent while moving down in local y.
    /// </summary>
    private bool Collision(ShipActions direction)
    {
        switch (direction)
        {
            case ShipActions.Left:
                // Neighbours are read without an index check, so the bounds must stop the ship
                // before it passes the grid's edge, or the array lookup throws.
                if (tileArray[yCurrent, xCurrent - 1].Collidable)
                {
                    ApplyDamage(tileArray[yCurrent, xCurrent - 1].Damage);
                    return true;
                }
                xCurrent--;
                break;
            case ShipActions.Right:
                if (tileArray[yCurrent, xCurrent + 1].Collidable)
                {
                    ApplyDamage(tileArray[yCurrent, xCurrent + 1].Damage);
                    return true;
                }
                xCurrent++;
                break;
            case ShipActions.Down:
                if (tileArray[yCurrent + 1, xCurrent].Collidable)
                {
                    ApplyDamage(tileArray[yCurrent+1, xCurrent].Damage);
                    return true;
                }
                yCurrent++;
                break;
            case ShipActions.Up:
                if (tileArray[yCurrent - 1, xCurrent].Collidable)
                {
                    ApplyDamage(tileArray[yCurrent-1, xCurrent].Damage);
                    return true;
                }
                yCurrent--;
                break;
        }
        return false;
    }

    private void ApplyDamage(int value)
    {
        // Unity clamps slider values to their range, so repeated hits stop at the slider's
        // minimum.
        Damage.value -= value;
    }

    private void InitializeTileArray()
    {
        var tileParent = Tiles.GetComponent<RectTransform>().rect;
        var grid = Tiles.GetComponent<GridLayoutGroup>();
        
        
        // Counts only whole cells that fit the Tiles rect; for example, a 1100 by 600 rect with
        // 100 by 100 cells gives 11 columns and 6 rows.
        var width = (int) Math.Floor(tileParent.width / grid.cellSize.x);
        var height = (int)Math.Floor(tileParent.height / grid.cellSize.y);

        tileArray = new TileObject[height,width];

        // Tiles are assigned row by row in the order GetComponentsInChildren returns them, so
        // hierarchy order must match the layout and supply at least width times height tiles.
        var children = Tiles.GetComponentsInChildren<TileObject>();

        var index = 0;
        for (int r = 0; r < height; r++)
        {
            for (int c = 0; c < width; c++)
            {
                tileArray[r, c] = children[index];
                index++;
            }
        }
        
    }
}
