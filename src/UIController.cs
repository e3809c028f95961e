/*
 * Scene singleton for the HUD. On Start it builds the collectables bar and closes the dialog
 * screen, then passes energy, stealth, collectable and dialog requests on to its child widgets.
 * StartDialog turns off the player, finds the dialog sequence by id through GameController and
 * hands its conversations to the dialog controller.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    private static UIController instance = null;
    public static UIController Instance { get { return instance; } }

    public UIEnergyBar energyBar;
    public UIStealthIcon stealthIcon;
    public UICollectablesBar collectables;
    public UIDialogController dialogController;

    public int numCollectables = 4;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InitializeLevelUI();
    }

    private void InitializeLevelUI()
    {
        InitializeCollectablesBar();
        InitializeDialogScreen();
    }

    public void RestartLevelUI()
    {
        // A level restart only relocks the collectable icons, and energy and stealth stay as they
        // are.
        RestartCollectables();
    }

    private void RestartEnergyBar()
    {
        SetEnergyBar(3);
    }

    public void SetEnergyBar(int energy)
    {
        energyBar.SetEnergyBar(energy);
    }

    public void SetStealthBar(int stealthLvl)
    {
        stealthIcon.SetStealthIcon(stealthLvl);
    }

    private void RestartStealthBar()
    {
        SetStealthBar(0);
    }

    private void InitializeCollectablesBar()
    {
        collectables.InitializeIcons(numCollectables);
    }

    public void SetCollectable(Sprite sprite)
    {
        collectables.SetIcon(sprite);
    }

    public Sprite[] GetCollectables()
    {
        return collectables.GetCurrentIcons();
    }

    private void RestartCollectables()
    {
        collectables.LockIcons();
    }

    public void InitializeDialogScreen(){
        dialogController.CloseDialogScreen();
    }

    public void StartDialog(int id)
    {
        // Player control goes off before the dialog opens, and the pedestals wait for the
        // InputController to be enabled again before they move on.
        GameController.Instance.EnablePlayer(false);
        DialogSequence dialogToStart = GameController.Instance.GetDialogFromId(id);
        dialogController.StartConversation(dialogToStart.dialogs);
    }
}
