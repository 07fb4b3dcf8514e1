/*
 * Holds a fixed table of fifteen four-value reward rows and hands out one of them at random.
 */
using UnityEngine;

public class RewardPool : MonoBehaviour
{
    public static int[,] Rewards = new int[,]
    {
        { 4, 6005, 1, 0},
        { 4, 0, 0, 1},
        { 3, 0, 0, 1},
        { 3, 0, 1, 0},
        { 2, 6005, 1, 0},
        { 2, 0, 0, 1},
        { 2, 6005, 0, 1},
        { 3, 0, 1, 1},
        { 4, 6010, 1, 1},
        { 2, 0, 1, 1},
        { 2, 6005, 0, 1},
        { 2, 0, 0, 1},
        { 3, 0, 1, 0},
        { 3, 6010, 0, 1},
        { 1, 0, 2, 0},
    };

    public static int[] generateReward()
    {
        // The integer overload of Random.Range excludes 15, so each of rows 0 to 14 is equally
        // likely. The row is returned as a new array, leaving the table unchanged.
        int rewardPos = Random.Range(0, 15);
        return new int[]{Rewards[rewardPos, 0], Rewards[rewardPos, 1], Rewards[rewardPos, 2], Rewards[rewardPos, 3]};
    }
}
