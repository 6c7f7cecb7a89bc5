/*
 * Serves as the base for save migration steps; each step takes the save by ref so it can replace
 * it, as MigrateSaveTo_4 sets it to null on failure.
 */
using UnityEngine;
using TMPro;
using LorvaTor;

public abstract class MigrateSaveTo_Abstract
{
    public abstract void TryMigrateSave(ref LocalGameSave aSaveGame);
}
