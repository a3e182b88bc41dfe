/*
 * Picks the single next move toward a level's final number by searching over numbers, where each
 * move applies one of the level's direction tasks to the current number. calculateDirection runs
 * findPath on a background thread but joins it at once, so the search finishes and the callback
 * fires before calculateDirection returns. findPath fills a path list ordered from the goal back
 * to the start. onPathFound reads the entry just before the start, and getDirection finds which
 * direction's task produces it. Every move costs one step and fScore is set equal to gScore, so
 * nodes are expanded in order of fewest moves.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class AStarPathFinder
{

    public delegate void CalculationDone(TouchDirection direction);
    public delegate void PathFound(List<long> foundPath, CalculationDone callback, long currentNumber,Dictionary<TouchDirection,LevelTaskData>operations);

    public static void calculateDirection(long currentNumber,GenericLevel currentLevel,CalculationDone callback,int currentNumberOfMoves)
    {
        List<long> foundPath = new List<long>(31);
        // The lambda captures the local foundPath and findPath reassigns it through ref, so after
        // Join the local holds the reconstructed path; if no path is found it keeps the empty list
        // created above.
        ThreadStart  threadStart = new ThreadStart(() => findPath(currentNumber, currentLevel, ref foundPath));
        Thread findPathThread = new Thread(threadStart);
        findPathThread.IsBackground = true;
        findPathThread.Start();
        // Join blocks the caller until the search ends, which is what makes reading foundPath on
        // the next line valid.
        findPathThread.Join();
        onPathFound(foundPath,callback,currentNumber,currentLevel,currentNumberOfMoves);
    }
    private static void onPathFound(List<long> foundPath,CalculationDone callback,long currentNumber,GenericLevel currentLevel,int currentNumberOfMoves)
    {
        // An empty list means the search ran out of nodes or hit its iteration cap without
        // reaching the final number.
        if (foundPath == null || foundPath.Count == 0)
        {
            callback(TouchDirection.None);
        }   
        else if (foundPath.Count == 1)
        {
            // A one-entry path holds only the final number, meaning the current number already
            // equals it, so there is no move to make.
            Debug.LogError("Something wrong with calculated path currNumber" + currentNumber + " finalNumber " + currentLevel.getFinalNumber() + " tasks left:" + currentLevel.taskData[TouchDirection.Left] + " right:" + currentLevel.taskData[TouchDirection.Right] + " down:" + currentLevel.taskData[TouchDirection.Down] + " up:" + currentLevel.taskData[TouchDirection.Up]);
            callback(TouchDirection.None);
        }
        else
        {
            // The path runs goal first and start last, so Count - 2 is the number one move after
            // the start; for a path [12, 6, 3] searched from 3, that is 6.
            long nextNumberToAchieve = foundPath[foundPath.Count - 2]; 
            callback.Invoke(getDirection(currentNumber, nextNumberToAchieve, currentLevel.taskData));
        }
    }
    private static TouchDirection getDirection(long currentNumber,long nextNumber,Dictionary<TouchDirection,LevelTaskData> operations)
    {
        foreach (TouchDirection direction in operations.Keys)
        {
            try
            {
                // A task that throws UnityException is treated as not applicable to this number,
                // and the next direction is tried.
                long calculatedNumber = operations[direction].getTask().Invoke(currentNumber);
                if (calculatedNumber == nextNumber)
                {
                    return direction;
                }
            }
            catch (UnityException exception)
            {

            }

        }
        // None is returned when no task maps currentNumber to nextNumber.
        return TouchDirection.None;
    }
    public static void findPath(long currentNumber, GenericLevel currentLevel,ref List<long> foundPath)
    {
        int maxExpectedRange = currentLevel.getStarSegments()[currentLevel.getStarSegments().Length - 1] + 2;
        // The iteration cap is 2 raised to (last star segment + 2), with the exponent capped at
        // 10; a last segment of 3 gives 2^5 = 32 expansions, and any last segment of 8 or more
        // gives 1024.
        int maxnumberOfTransitions = (int)Mathf.Pow(2, (maxExpectedRange > 10 ? 10 : maxExpectedRange));
        Dictionary<long, bool> closedSet = new Dictionary<long, bool>(128);
        Dictionary<long, bool> openSet = new Dictionary<long, bool>(128);
        Dictionary<long, long> cameFrom = new Dictionary<long, long>(128);
        Dictionary<long, long> gScore = new Dictionary<long, long>(128);
        Dictionary<long, long> fScore = new Dictionary<long, long>(128);
        // Only the start number is seeded; its score of 0 means it is expanded first.
        gScore[currentNumber] = 0;
        fScore[currentNumber] = gScore[currentNumber];
        openSet[currentNumber] = true;
        int debugCount = 0;
        while (openSet.Count != 0)
        {
            // Hitting the cap returns without assigning foundPath, which onPathFound treats as no
            // path.
            if (debugCount > maxnumberOfTransitions)
                break;
            debugCount++;
            long current = getLowestFValueNode(openSet, fScore);
            if (current == currentLevel.getFinalNumber())
            {
                foundPath= recontructPath(current, cameFrom);
                return;
            }
            openSet.Remove(current);
            closedSet[current] = true;
            foreach (LevelTaskData operation in currentLevel.taskData.Values)
            {
                long neighbour;
                try
                {
                    neighbour = operation.getTask().Invoke(current);
                }
                catch (UnityException exception)
                {
                    continue;
                }

                // Numbers already expanded are skipped, which also stops the search from cycling
                // when tasks lead back to earlier numbers.
                if (closedSet.ContainsKey(neighbour))
                {
                    continue;
                }
                long currentGScore = gScore[current] + 1;
                // && binds tighter than ||, so this records a new neighbour, or updates an already
                // open one whose step count is now lower.
                if ((!openSet.ContainsKey(neighbour) || gScore.ContainsKey(neighbour) && currentGScore < gScore[neighbour]))
                {
                    cameFrom[neighbour] = current;
                    gScore[neighbour] = currentGScore;
                    fScore[neighbour] = gScore[neighbour];
                    if (!openSet.ContainsKey(neighbour))
                    {
                        openSet[neighbour] = true;

                    }
                }


            }
        }
    }

    /// <summary>
    /// Follows cameFrom links from the goal until it reaches the start, which never gets an entry,
    /// so the list begins at the goal and ends at the start.
    /// </summary>
    private static List<long> recontructPath(long current, Dictionary<long, long> cameFrom)
    {
        List<long> totalPath = new List<long>();
        totalPath.Add(current);
        while (cameFrom.ContainsKey(current))
        {
            current = cameFrom[current];
            totalPath.Add(current);
        }
        return totalPath ;
    }
    /// <summary>
    /// Linear scan of the open set; strict &lt; keeps the first node met on ties, and a node whose
    /// fScore is 1000000 or more is never picked.
    /// </summary>
    private static long getLowestFValueNode(Dictionary<long, bool> openSet, Dictionary<long, long> fScore)
    {
        long minFScore = 1000000;
        long result = 0;
        foreach (long node in openSet.Keys)
        {
            if (fScore[node] < minFScore)
            {
                result = node;
                minFScore = fScore[node];
            }
        }
        return result;
    }
}
