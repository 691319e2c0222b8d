/*
 * Lays out a ring of road tiles and gives heights and angles from a curve that scrolls with time.
 * updateFx keeps the outgoing curve as gx and installs a new fx. Points whose curve x is below the
 * mid-screen x at that moment still read gx, so the switch starts at mid-screen. As time passes it
 * moves toward lower screen positions. init must run first, since it sets speed and a flat
 * starting curve.
 */
using UnityEngine;

public class Road : MonoBehaviour
{
    [Header("Tile")]
    public GameObject tilePrefab;
    public float distanceBetweenTiles;

    /// <summary>
    /// Negative infinity means every x reads fx until the first updateFx.
    /// </summary>
    private float transitionX = float.NegativeInfinity;
    private Fx fx;
    private Fx gx;
    private float speed;

    public void init()
    {
        speed = tilePrefab.GetComponent<Traveler>().speed.min;
        initRoadTiles();
        fx = new Fx(0, 0, 0, 0, 0);
    }
    public void updateFx(Fx nextFx)
    {
        transitionX = getFxX(LevelManager.instance.screenWidth/2);
        gx = new Fx(fx);
        fx = nextFx;
        fx.adjustHeight(gx,transitionX);
    }
    public float getHeightFx(float screenPosition)
    {
        float x = getFxX(screenPosition);
        return getFxToUse(x).getY(x);
    }
    
    public void rotate(Transform target)
    {
        target.eulerAngles = Vector3.forward * getAngle(target.position.x);
    }

    private void initRoadTiles()
    {

        TravelerRoad firstTile = null;
        TravelerRoad previousTile = null;

        // Tiles are placed every distanceBetweenTiles at negative x up to the screen width. Each
        // tile links to the one made before it, and the first links to the last, closing the ring.
        for (float x = 0; x < LevelManager.instance.screenWidth; x += distanceBetweenTiles)
        {
            TravelerRoad currentTile = Instantiate(tilePrefab, Vector3.left * x, Quaternion.identity, transform).GetComponent<TravelerRoad>();

            currentTile.distance = distanceBetweenTiles;
            if (firstTile == null)
            {
                firstTile = currentTile;
            }
            else
            {
                currentTile.previous = previousTile.transform;
            }
            previousTile = currentTile;
        }
        firstTile.previous = previousTile.transform;
    }

    private Fx getFxToUse(float x)
    {
        if (x < transitionX)
        {
            return gx;
        }
        return fx;
    }

    private float getFxX(float screenPosition)
    {
        // Curve x advances 20 units per second, delayed by the time to travel from the screen
        // edge: with width 10, speed 5 and time 2, position 10 gives 40 and position 0 gives 0.
        return 20f * (Time.time - (LevelManager.instance.screenWidth - screenPosition) / speed);
    }

    private float getAngle(float screenPosition)
    {
        float x = getFxX(screenPosition);
        return getFxToUse(x).getAngle(x);
    }


}
