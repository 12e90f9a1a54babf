using UnityEngine;
using UnityEngine.AI;
using System.Collections;

/// <summary>
/// One fishing spot: the boat's navmesh target, the edge point it settles at, and the camera pose
/// for the level.
/// </summary>
[System.Serializable]
public class LocalFishingZones
{
    public GameObject navMeshDestination;
    public GameObject navMeshDestinationEdge; // the edge of the detination
    public GameObject levelCameraPosition; // the level camera position
}




/// <summary>
/// Moves the camera and boat between fishing spots with step by step coroutines; each step waits
/// until its target is reached.
/// </summary>
public class ChangeMapLocal : MonoBehaviour
{
    // the game objects
    public GameObject mainCamera;
    public GameObject boat;
    public GameObject boatEdge;
    public GameObject boatCameraPosition;

    public NavMeshAgent navMeshAgent; // for moving the boat


    public LocalFishingZones[] localFishingZones;


    /// <summary>
    /// Used by LookAtGameScene; set when the boat has reached the selected zone.
    /// </summary>
    private int currentFishingLevelIndex; // the current fishing zone index
    /// <summary>
    /// Starts at 1, so localFishingZones needs at least two entries.
    /// </summary>
    private int selectedFishingLevelIndex = 1; // the selected fishing level index

    // the parameter
    float boatWidth = 0.5f;

    private IEnumerator ChangeLocalFishingPosition()
    {
        // set the boat's destination
        navMeshAgent.SetDestination(localFishingZones[selectedFishingLevelIndex].navMeshDestination.transform.position);

        // set the isStopped to true, so that the unity will not rotate the boat automatically
        navMeshAgent.isStopped = true;


        // look at the boat, while the boat rotates itself
        Quaternion targetRotation = Quaternion.LookRotation(boatCameraPosition.transform.position - mainCamera.transform.position);
        // just change the y rotation
        targetRotation = Quaternion.Euler(0, targetRotation.eulerAngles.y, targetRotation.eulerAngles.z);
        while (Quaternion.Angle(mainCamera.transform.rotation, targetRotation) >= 0.1f)
        {
            // Lerp with deltaTime times 5 eases in, with steps shrinking as the angle closes.
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, targetRotation, Time.deltaTime * 5);

            yield return null;
        } // while



        // move the camera to the boat's camera position
        Vector3 targetPosition = boatCameraPosition.transform.position;
        while (Vector3.Distance(mainCamera.transform.position, targetPosition) >= 0.1f)
        {
            mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, targetPosition, Time.deltaTime * 5);

            yield return null;
        } // while



        // rotate the camera to match the boat's camera position
        targetRotation = Quaternion.Euler(boatCameraPosition.transform.rotation.eulerAngles.x, boatCameraPosition.transform.rotation.eulerAngles.y, boatCameraPosition.transform.rotation.eulerAngles.z);
        while (Quaternion.Angle(mainCamera.transform.rotation, targetRotation) >= 0.1f)
        {
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, targetRotation, Time.deltaTime * 5);

            yield return null;
        } // while

        // set the camera to follow the boat
        mainCamera.transform.parent = boatCameraPosition.transform;


        // let the boat continue the rest of the movement
        navMeshAgent.isStopped = false;


        // The agent stops within its stopping distance, and remainingDistance means nothing until
        // the path is computed.
        while (navMeshAgent.pathPending || navMeshAgent.remainingDistance > navMeshAgent.stoppingDistance)
        {
            yield return null;
        } // while


        navMeshAgent.isStopped = true;


                
        // here, start to rotate the boat and set the position of the boat
        targetPosition = localFishingZones[selectedFishingLevelIndex].navMeshDestinationEdge.transform.position;
        targetRotation = localFishingZones[selectedFishingLevelIndex].navMeshDestination.transform.rotation;
        // Ends when the boat's rotation matches and the boat is within boatWidth (0.5) of the
        // edge point.
        while (Quaternion.Angle(boat.transform.rotation, targetRotation) >= 0.1f || Vector3.Distance(boat.transform.position, localFishingZones[selectedFishingLevelIndex].navMeshDestinationEdge.transform.position) >= boatWidth)
        {
            // The boat moves at 2 units per second and turns more slowly than the camera.
            boat.transform.position = Vector3.MoveTowards(boat.transform.position, localFishingZones[selectedFishingLevelIndex].navMeshDestinationEdge.transform.position, Time.deltaTime * 2);
            boat.transform.rotation = Quaternion.Lerp(boat.transform.rotation, targetRotation, Time.deltaTime * 2);

            yield return null;
        } // while



        // let the camera stop following the boat
        mainCamera.transform.parent = null;
        currentFishingLevelIndex = selectedFishingLevelIndex;



        // look at the fishing level camera position, while the boat rotates itself
        targetRotation = Quaternion.LookRotation(localFishingZones[selectedFishingLevelIndex].levelCameraPosition.transform.position - mainCamera.transform.position);
        // just change the y rotation
        targetRotation = Quaternion.Euler(0, targetRotation.eulerAngles.y, targetRotation.eulerAngles.z);
        while (Quaternion.Angle(mainCamera.transform.rotation, targetRotation) >= 0.1f)
        {
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, targetRotation, Time.deltaTime * 5);

            yield return null;
        } // while
        

        // move the camera to the fishing level camera position
        targetPosition = localFishingZones[selectedFishingLevelIndex].levelCameraPosition.transform.position;
        while (Vector3.Distance(mainCamera.transform.position, targetPosition) >= 0.1f)
        {
            mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, targetPosition, Time.deltaTime * 5);

            yield return null;
        } // while


        // rotate the camera to match the fishing level camera position
        targetRotation = Quaternion.Euler(0, 0, 0);
        while (Quaternion.Angle(mainCamera.transform.rotation, targetRotation) >= 0.1f)
        {
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, targetRotation, Time.deltaTime * 5);

            yield return null;
        } // while
    } // ChangeLocalFishingPosition()


    private IEnumerator LookAtLocalMap()
    {
        // the camera position above the local map
        Vector3 targetPosition = new Vector3(mainCamera.transform.position.x, 144, mainCamera.transform.position.z);



        // rotate and move the camera to look down at the local map
        Quaternion targetRotation = Quaternion.Euler(90, 0, 0);
        // Loops until both the 90 degree downward rotation and the height are reached.
        while (Quaternion.Angle(mainCamera.transform.rotation, targetRotation) >= 0.1f || (Vector3.Distance(mainCamera.transform.position, targetPosition) >= 0.1f))
        {
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, targetRotation, Time.deltaTime * 55);
            // 233 units per second makes this move much faster than the fishing spot moves.
            mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, targetPosition, Time.deltaTime * 233);

            yield return null;
        } // while
    } // LookAtLocalMap()


    private IEnumerator LookAtGameScene()
    {
        // move the camera to the fishing level camera position
        Vector3 targetPosition = localFishingZones[currentFishingLevelIndex].levelCameraPosition.transform.position;
        while (Vector3.Distance(mainCamera.transform.position, targetPosition) >= 0.1f)
        {
            mainCamera.transform.position = Vector3.MoveTowards(mainCamera.transform.position, targetPosition, Time.deltaTime * 233);

            yield return null;
        } // while


        // set the rotation
        Quaternion targetRotation = Quaternion.Euler(0, 0, 0);
        while (Quaternion.Angle(mainCamera.transform.rotation, targetRotation) >= 0.1f)
        {
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, targetRotation, Time.deltaTime * 55);

            yield return null;
        } // while
    } // LookAtGameScene()


    /// <summary>
    /// No bounds check; an index outside localFishingZones throws when a move starts.
    /// </summary>
    public void SetSelectedFishingLevel(int newSelectedFishingLevelIndex)
    {
        selectedFishingLevelIndex = newSelectedFishingLevelIndex;
        StartCoroutine(ChangeLocalFishingPosition());
    } // SetSelectedFishingLevel()
} // ChangeMapLocal class
