/*
 * Runs a nine-slot placement puzzle. UI callbacks select a piece and a spot in either order, and
 * once both are set PlacePiece copies that piece's sprite and color into the spot. When every
 * piece i sits in spot i, the third challenge is marked complete and the hallway loads. Enabling
 * the panel clears all placements.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Puzzle : MonoBehaviour
{
    public int selectedPiece = -1, selectedSpot = -1;

    public Image[] images = new Image[9];

    /// <summary>
    /// Index is the piece and the value is its spot, or -1 when unplaced.
    /// </summary>
    public int[] imageLocation = new int[9];

    public Image[] puzzle = new Image[9];

    void OnEnable()
    {
        for(int i = 0; i < 9; i++)
        {
            imageLocation[i] = -1;
        }
        RefreshBoard();
    }

    public void SelectPiece(int i)
    {
        selectedPiece = i;
        if(selectedSpot != -1)
        {
            PlacePiece(selectedPiece, selectedSpot);
        }
    }

    public void SelectSpot(int i)
    {
        selectedSpot = i;
        if(selectedPiece != -1)
        {
            PlacePiece(selectedPiece, selectedSpot);
        }
    }

    void PlacePiece(int _selectedPiece, int _selectedSpot)
    {
        // Clears the piece's old spot so it shows in one spot at a time.
        if(imageLocation[_selectedPiece] != -1)
        {
            puzzle[imageLocation[_selectedPiece]].sprite = null;
        }
        imageLocation[_selectedPiece] = _selectedSpot;
        puzzle[_selectedSpot].sprite = images[_selectedPiece].sprite;
        puzzle[_selectedSpot].color = images[_selectedPiece].color;
        // Both selections reset, so the next placement needs a new piece and spot.
        selectedPiece = -1;
        selectedSpot = -1;
        CheckWin();
    }

    void CheckWin()
    {
        bool won = true;
        for(int i = 0; i < 9; i++)
        {
            // Example: {0,1,...,8} wins; swapping pieces 3 and 4 fails.
            if(imageLocation[i] != i)
            {
                won = false;
            }
        }
        if(won)
        {
            PlayerInfo.Instance.completed[2] = true;
            PlayerInfo.Instance.exit = 2;
            SceneManager.LoadScene("Hallway");
        }
    }

    void RefreshBoard()
    {
        for (int i = 0; i < 9; i++)
        {
            // After OnEnable sets every entry to -1, this clears all nine spots.
            if(imageLocation[i] == -1)
            {
                puzzle[i].sprite = null;
            }
            else
            {
                puzzle[i].sprite = images[imageLocation[i]].sprite;
            }
        }
    }
}
