/*
 * Declares an empty class that holds no data and runs no code.
 */
using UnityEngine;

public class EmptyRoadObject {
}
