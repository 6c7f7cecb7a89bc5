using RentaBex.WelviNor.Plugin.Domain.GameState;

namespace TerraformingMarsProto {
    /// <summary>
    /// The game state as older saves held it in their JSON. It is read only when a save has no
    /// binary state, and its Base then becomes the save's GameStateBase.
    /// </summary>
    public class GameState {
        public GameStateBase Base;
    }

} // namespace TerraformingMarsProto
