// Plain stand-in of the store's rating dialog: never rated unless a test sets ratingDone.
using UnityEngine;

public static class RateUsUtil
{
    public static bool ratingDone;

    public static bool isRatingDone() => ratingDone;

    public static void showDialog() => Debug.Log("store: rating dialog shown");
}
