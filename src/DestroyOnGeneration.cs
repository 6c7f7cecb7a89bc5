/*
 * Destroys its GameObject once the game's generation level reaches or passes a configured value.
 * It checks at Awake and again on each generation change event.
 */
using UnityEngine;

public class DestroyOnGeneration : MonoBehaviour
{
    [Tooltip("The generation level we will destroy the game object this script is attached to.")]
    [SerializeField]
    private int m_GenerationLevelToDestroy;

    private void Awake()
    {
        var gameData = GameManager.Instance.Game.GameData;

        // Checks immediately, so an object created at or past the level is removed at once.
        CheckToDestroyAtGeneration(gameData.GenerationLevel);

        GameManager.Instance.Game.GameData.OnGenerationLevelChanged += CheckToDestroyAtGeneration;
    }

    private void OnDestroy()
    {
        // This guard keeps the unsubscribe from throwing when the manager or its game is already
        // gone.
        if (GameManager.IsInstantiated && GameManager.Instance.Game != null)
        {
            GameManager.Instance.Game.GameData.OnGenerationLevelChanged -= CheckToDestroyAtGeneration;
        }
    }

    private void CheckToDestroyAtGeneration(int aGenerationLevel)
    {
        if (aGenerationLevel >= m_GenerationLevelToDestroy)
        {
            Object.Destroy(gameObject);
        }
    }
}
