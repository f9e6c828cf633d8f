// Stand-in for the PlayMaker plug-in: only its namespace, which CoinManager and ConfirmSaveMe import.
namespace HutongGames.PlayMaker
{
}
