using UnityEngine;



/// <summary>
/// O script possui as configurações de cursor do mouse. Além de lockState que estabelece um cursor fixo, e o foco na tela.
/// 
/// Também é configurado controle de pausa do jogo.
/// </summary>

public class PersonagemScript : MonoBehaviour
{
    public Texture2D cursor;  //Textura do cursor


    public CursorMode cursorMode;   //Modo do cursor
    public static bool travarMouse;     //variável do controlo de pausa do jogo

    public Vector2 hotSpot = Vector2.zero; // a posição efetiva do cursor na tela é a ponta superior esquerda, caso contrário, seria o centro.

    

    void Start()
    {
        Cursor.SetCursor(cursor, hotSpot, cursorMode);
        Cursor.lockState = CursorLockMode.Locked;   //define o cursor para uma posição fixa
    }

    // Update is called once per frame
    void Update()
    {

        // When true the cursor is freed and hidden and time stops; when false it is locked and
        // visible with normal time. Reapplied every frame, so other code only needs to flip the
        // static flag.
        if (travarMouse)
        {
            Cursor.lockState = CursorLockMode.None;  //libera o cursor para navegar na tela
            Cursor.visible = false;     //esconde o cursor na tela
            // A timeScale of zero makes Time.deltaTime zero, which also stops JustRotate.
            Time.timeScale = 0f;        //congela o tempo. 

        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked; // mantém o cursor fixo
            Cursor.visible = true; // mostra o cursor na tela
            Time.timeScale = 1f; //deixa o tempo passar novamente. 
        }


    }
}
