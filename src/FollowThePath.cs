using UnityEngine;

public class FollowThePath : MonoBehaviour
{
    // Array of waypoints to store the game path of the player
    [SerializeField] public GameObject[] waypoints;
    // Base move speed 
    [SerializeField] public float moveSpeed = 1;
    // Current player position allocated to her prefab
    [HideInInspector]
    Vector2 playPosition;
    // Target (next field)
    Vector2 playTarget;

    /// <summary>
    /// Index into waypoints; 0-39 are board fields and 40 is the stop gas spot, so the array must
    /// hold at least 41 entries.
    /// </summary>
    int currentWaypoint; // Current waypoint ID
    int targetWaypoint; // Target waypoint ID

    // Ability to move methods
    bool moveAllowed;
    bool passedStart;

    // Check if player is (stopped) in the stop gas
    bool inStopGas;

    // Check if player is stopped in SpaceMechanic or in AsteroidsBelt
    bool inAsteroidsBelt;
    bool stoppedInAsteroidsBelt;
    bool inSpaceMechanic;
    bool stoppedInSpaceMechanic;

    // Check on others fields
    bool inTax;
    bool inPrize;
    bool inGas;
    bool inNews;

    // Allows to move 
    public void allowMove()
    {
        moveAllowed = true;
    }

    // Blocks to move
    public void stopMove()
    {
        moveAllowed = false;
    }

    // Out of the stop
    public void notInStopGas()
    {
        inStopGas = false;
    }

    // Check if in the stop
    public bool isInStopGas()
    {
        return inStopGas;
    }

    // Stops in the asteroid belt and removes from the belt
    public void stopInAsteroidsBelt()
    {
        // Ends the turn first; GameControl.Update then sees the flag on that player's next turn
        // and skips it once.
        EndTurnControl.EndTurn();
        stoppedInAsteroidsBelt = true;
    }

    // Not in belt
    public void notStoppedInAsteroidsBelt()
    {
        stoppedInAsteroidsBelt = false;
    }

    public bool isStoppedInAsteroidsBelt()
    {
        return stoppedInAsteroidsBelt;
    }

    // Not in the mechanic
    public void notStoppedInSpaceMechanic()
    {
        stoppedInSpaceMechanic = false;
    }
    
    // Stops in the mechanic waits for the to leave
    public void stopInSpaceMechanic()
    {
        // Same pattern as the asteroid belt: the flag makes GameControl.Update skip this player's
        // next turn.
        EndTurnControl.EndTurn();
        stoppedInSpaceMechanic = true;
    }

    // Chek if in
    public bool isStoppedInSpaceMechanic()
    {
        return stoppedInSpaceMechanic;
    }

    // Chek if past start
    public bool hasPassedStart()
    {
        return passedStart;
    }

    // Forces the current waypoint
    public void setCurrentWaypoint(int newCurrentWaypoint)
    {
        currentWaypoint = newCurrentWaypoint;
    }

    // Initialize all settings
    void Start()
    {
        currentWaypoint = 0;
        targetWaypoint = 0;

        moveAllowed = false;

        passedStart = false;
        inStopGas = false;

        stoppedInAsteroidsBelt = false;

        inSpaceMechanic = false;
        stoppedInSpaceMechanic = false;

        inGas = false;

        transform.position = waypoints[currentWaypoint].transform.position;
    }

    void Update()
    {
        // To be able to change track while the player traveling
        if (targetWaypoint != currentWaypoint) moveAllowed = true;

        if (moveAllowed)
        {
            
            playPosition = transform.position;
            playTarget = waypoints[targetWaypoint].transform.position;

            // Change waypoint when player is very close
            if (Vector2.Distance(playPosition, playTarget) < 0.05f)
            {
                moveAllowed = false;
                currentWaypoint = targetWaypoint;

                // Key fields activate the menus with the actions
                if (inSpaceMechanic)
                {
                    if (GameControl.PlayerPlaying().GetComponent<Player>().getShipLevel() < 5) SpaceMechanicControl.OpenSpaceMechanicMenu();
                    inSpaceMechanic = false;
                }
                 else if (inTax)
                {
                    TaxPointControl.OpenTaxAlert();
                    inTax = false;
                }
                else if (inPrize)
                {
                    PrizePointControl.OpenPrizeAlert();
                    inPrize = false;
                }
                else if (inGas)
                {
                    GasPointsControl.OpenGasMenu();
                    inGas = false;
                } else if (inNews)
                {
                    NewsControl.OpenNewsAlert();
                    inNews = false;
                }
                else if (inAsteroidsBelt)
                {
                    stopInAsteroidsBelt();
                    inAsteroidsBelt = false;
                } else if (currentWaypoint != 10 && currentWaypoint != 40 && currentWaypoint != 0)
                {
                    // Only when player uses her ends movement
                    if (!waypoints[currentWaypoint].GetComponent<Planet>().getIsMortgaged())
                    {
                        // See Who owns this planet
                        PlanetsControl.OpenPlanetMenu(waypoints[currentWaypoint], 0);
                    }
                }
            }

            // Use waypoint list to keep track the target location
            transform.position = Vector2.MoveTowards(playPosition, playTarget, moveSpeed * Time.deltaTime);
        }
    }

    // Moves player to stop gas 
    public void skipToStopGas()
    {
        EndTurnControl.EndTurn();
        // Field 40 is the extra stop gas waypoint outside the 0-39 loop.
        targetWaypoint = 40;
        // Jumps clear passedStart, so only a dice move that wraps past field 39 leaves it set.
        passedStart = false;

        inStopGas = true;
    }

    // Moves player to the asteroid belt
    public void skipToAsteroidsBelt()
    {
        // Sets the target without ending the turn; the belt stop happens on arrival when
        // inAsteroidsBelt is handled.
        targetWaypoint = 20;
        passedStart = false;

        inAsteroidsBelt = true;
    }

    // Regular move based on the dice values
    public void travelToNewLocation(int travelingDistance)
    {
        // Forward to destination
        targetWaypoint = travelingDistance + currentWaypoint;

        // Gets back to the end of the array
        // Passed Start activate the extra 200
        if (targetWaypoint >= 40)
        {
            // Wraps onto the loop; e.g. from field 35 with a roll of 8 the target is 43 - 40 = 3
            // and the start bonus is paid.
            targetWaypoint = targetWaypoint - 40;
            passedStart = true;

            gameObject.GetComponent<Player>().startBonus();
        }

        // Check which field is the target
        // AND activates which menus will be active
        if (targetWaypoint == 20)
        {
            inAsteroidsBelt = true;
        } else if (targetWaypoint == 30)
        {
            inSpaceMechanic = true;
        } else if (targetWaypoint == 16)
        {
            inTax = true;
        }
        else if (targetWaypoint == 23)
        {
            inPrize = true;
        }
        else if (targetWaypoint == 3 || targetWaypoint == 8 || targetWaypoint == 14 || targetWaypoint == 22 || targetWaypoint == 29 || targetWaypoint == 36)
        {
            inGas = true;
        }
        else if (targetWaypoint == 6 || targetWaypoint == 11 || targetWaypoint == 24 || targetWaypoint == 27 || targetWaypoint == 32 || targetWaypoint == 38)
        {
            inNews = true;
        }
    }

    // Forces a new location for the player
    public void forceNewLocation(int newLocation)
    {
        targetWaypoint = newLocation;
        passedStart = false;
    }
}
