/*
 * Decisions an agent makes for its player. Most methods give their answer through the callback
 * instead of returning it, so the answer arrives only when the callback runs. SelectDraftCard and
 * HandleLastPlantConversion take no callback, and cards are passed as int ids.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using System;
using System.Collections.Generic;

public interface ITerraformingMarsAgent
{
    void SelectPreludeAction(Action<PlayerAction> aCallback);
    void SelectAction(Action<PlayerAction> aCallback);

    void SelectCorporation(List<ECorporationType> aAvailableCorporations, Action<ECorporationType> aCallback);

    void SelectPreludeCardsToKeep(List<int> aAvailablePreludeCards, Action<List<int>> aCallback);

    void SelectCardsToKeep(List<int> aAvailableCards, Action<List<int>> aCallback);

    void SelectPlantConversion(Action<List<int>> aCallback);

    void SelectDraftCard(DraftCardEvent aDraftCardEvent, int aCardCountToSelect);

    void HandleLastPlantConversion();
}
