/*
 * Drives the hand-held pipette. Each frame it first handles discarding or attaching the tip, then
 * updates the draw and inject prompts. Next, the scroll wheel switches the programmed volume
 * between two steps, equipping and unequipping are handled at the holder, and any extraction or
 * ejection requested through SetPodeExtrair or SetPodeEjetar is carried out. Each request flag is
 * cleared after one use, so a request acts on a single frame. What the tip touches is known only
 * from its trigger's collider name, checked for "microtubo", "amostra" and "Solucao". Inicializar
 * creates the Pipeta, Ponteira and trigger components and must run before Update.
 */
using UnityEngine;

public class ControladorPipeta : MonoBehaviour
{

    private Pipeta pipeta;
    private Ponteira ponteira;

    //Gameobejcts
    private GameObject objPipeta, objPonteira, objPortaPipeta, objPipetaMesa;
    private BancoTexturas bancoTexturas;
    /// <summary>
    /// The tip's own material, captured at start and put back after discarding the tip or
    /// injecting.
    /// </summary>
    private Material texturaPadraoPonteira;

    //Configuracoes
    private bool podeEjetar;
    private bool podeExtrair;
    /// <summary>
    /// Liquid name used when drawing from a microtube; it is set from outside through
    /// SetLiquidoExtracaoAUX.
    /// </summary>
    private string liquidoExtracaoMicroTubo;

    private Interfaces interfaces;

    GameObject lixeira;
    GameObject portaPonteira;

    /// <summary>
    /// Starts at 20.6, the upper of the two scroll steps.
    /// </summary>
    private float volumeProgramado = 20.6f;

    private void Update()
    {
        VerificarDescartePonteira();
        InterfacePipetar();

        // The bound is checked before adding, so 10.3 goes to 20.6 and no higher; the lower bound is
        // compared as a float, as the volume is, so 10.3 does not go down to 0.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && pipeta.GetEmUso() && volumeProgramado < 20.6)
        { // forward

            volumeProgramado += 10.3f;
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && pipeta.GetEmUso() && volumeProgramado > 10.3f)
        { // backwards
            volumeProgramado -= 10.3f;
        }



        // Equipping is handled before this frame's extraction or ejection runs.
        EquipagemPipeta();
        if (podeExtrair)
        {
            Extracao();
            podeExtrair = false;
        }

        if (podeEjetar)
        {
            Ejecao();
            podeEjetar = false;
        }
    }

    public void InterfacePipetar()
    {

        if (pipeta.GetEmUso())
        {


            string colisor = objPonteira.GetComponent<trigger>().getColisor(); //Verifica se a ponteira está interagindo com algo
            // An empty or null collider name returns early, leaving the prompts as they were last
            // frame.
            if (colisor == string.Empty || colisor == null)
            {
                return;
            }

            // The same three tests appear in VerificarExtracao and VerificarEjecao. "amostra" is
            // compared ignoring case, while the other two are case-sensitive substring checks.
            if (colisor.Contains("microtubo") || (colisor.ToLower() == "amostra") || colisor.Contains("Solucao"))
            {
                // An empty pipette offers drawing; a filled one offers injecting.
                if (!pipeta.GetTemLiquido())
                {
                    interfaces.AtivarPipetar();
                    interfaces.DesativarInjetar();
                }
                else
                {
                    interfaces.AtivarInjetar();
                    interfaces.DesativarPipetar();
                }
            }
            else
            {
                interfaces.DesativarPipetar();
                interfaces.DesativarInjetar();
            }
        }
        else
        {
            interfaces.DesativarPipetar();
            interfaces.DesativarInjetar();
        }
    }


    public void Inicializar(GameObject ponteira, GameObject pipeta, GameObject pipetaMesa, GameObject portaPipeta, BancoTexturas bancoTexturas)
    {
        // Objects tagged "Lixeira", "PortaPonteira" and "UIControlador" must exist when this runs;
        // triggers are added to the bin and the tip box.
        lixeira = GameObject.FindGameObjectWithTag("Lixeira");
        portaPonteira = GameObject.FindGameObjectWithTag("PortaPonteira");
        lixeira.AddComponent<trigger>();
        portaPonteira.AddComponent<trigger>();
        interfaces = GameObject.FindGameObjectWithTag("UIControlador").GetComponent<Interfaces>();

        // Read before anything changes the tip's material, so it holds the default look.
        texturaPadraoPonteira = ponteira.GetComponent<MeshRenderer>().material;

        this.objPipeta = pipeta;
        this.objPipetaMesa = pipetaMesa;
        this.objPonteira = ponteira;
        this.objPortaPipeta = portaPipeta;

        this.pipeta = objPipeta.AddComponent<Pipeta>();
        objPonteira.AddComponent<trigger>();
        objPortaPipeta.AddComponent<trigger>();
        this.ponteira = objPonteira.AddComponent<Ponteira>();

        // Links the new tip component to the pipette.
        this.pipeta.InstanciarPonteira(this.ponteira);

        objPipeta.SetActive(false);
        this.bancoTexturas = bancoTexturas;


    }

    public void VerificarDescartePonteira()
    {
        if (pipeta.GetEmUso())
        {

            if (pipeta.GetEstaComPonteira())
            {

                // The bin's trigger must report "ponteira". Holding the left button discards the
                // tip, and the bin's collider is reset to "NULO" so the next frame does not act on
                // it again.
                if (lixeira.GetComponent<trigger>().getColisor() == "ponteira")
                {
                    interfaces.AtivarLixeira();
                    interfaces.DesativarUpPonteira();

                    if (Input.GetMouseButton(0))
                    {
                        pipeta.EjetarPonteira();
                        objPonteira.GetComponent<MeshRenderer>().material = texturaPadraoPonteira;
                        objPonteira.SetActive(false);

                        lixeira.GetComponent<trigger>().SetColisor("NULO");
                    }
                }
                else
                {
                    interfaces.DesativarUpPonteira();
                    interfaces.DesativarLixeira();
                }
            }
            else
            {
                // Without a tip, holding the right button within 1.0 of the tip box attaches one
                // and shows it.
                if (Vector3.Distance(Camera.main.transform.position, portaPonteira.transform.position) <= 1.0)
                {
                    interfaces.AtivarUpPonteira();
                    interfaces.DesativarLixeira();

                    if (Input.GetMouseButton(1))
                    {
                        pipeta.AcoplarPonteira();
                        objPonteira.SetActive(true);
                    }


                }
                else
                {
                    interfaces.DesativarUpPonteira();
                    interfaces.DesativarLixeira();
                }
            }




        }
    }


    public void EquipagemPipeta()
    {



        // The hand pipette's local position is pinned every frame.
        Vector3 pos = new Vector3(0.084f, -0.259f, 0.66f);
        objPipeta.transform.localPosition = pos;

        if (objPortaPipeta.GetComponent<trigger>().getAlvo()) //Se a Pipeta for o objeto selecionado
        {
            if (Vector3.Distance(Camera.main.transform.position, objPortaPipeta.transform.position) <= 1.5) //distancia entre jogador e objeto for <= 1.5
            {
                if (!pipeta.GetEmUso()) //exibe a UI "Precione 'e' para equipar Pipeta" 
                {
                    interfaces.AtivarEquipavel("Pipeta");
                    interfaces.DesativarDesequipar("Pipeta");
                }
                else
                {
                    interfaces.DesativarEquipavel("Pipeta");
                    interfaces.AtivarDesequipar("Pipeta");
                }


                if (Input.GetKeyUp(KeyCode.E))
                {
                    // Equipping needs empty hands. Unequipping needs the pipette in use and the
                    // hands marked as holding something.
                    if (!pipeta.GetEmUso() && !Personagem.itemEquipado)
                    {
                        objPipeta.SetActive(true);
                        objPipetaMesa.SetActive(false);
                        pipeta.Equipar();
                        Personagem.itemEquipado = true;
                        Personagem.objetoEquipado = "pipeta";

                        interfaces.AtivarInterfacePipeta();
                    }
                    else if (pipeta.GetEmUso() && Personagem.itemEquipado)
                    {
                        pipeta.Desequipar();
                        objPipeta.SetActive(false);
                        objPipetaMesa.SetActive(true);
                        Personagem.itemEquipado = false;
                        Personagem.objetoEquipado = "";

                    }
                }
            }
            else
            {
                interfaces.DesativarEquipavel("Pipeta");
                interfaces.DesativarDesequipar("Pipeta");
            }

        }
        else
        {
            interfaces.DesativarEquipavel("Pipeta");
            interfaces.DesativarDesequipar("Pipeta");
        }
    }



    /// <summary>
    /// True when the pipette is equipped, empty and touching a valid target.
    /// </summary>
    public bool VerificarExtracao()
    {
        if (pipeta.GetEmUso() && !pipeta.GetTemLiquido())
        {
            string colisor = objPonteira.GetComponent<trigger>().getColisor(); //Verifica se a ponteira está interagindo com algo

            if (colisor.Contains("microtubo") || (colisor.ToLower() == "amostra") || colisor.Contains("Solucao"))
            {


                return true;
            }
        }

        return false;

    }


    /// <summary>
    /// True when the pipette is equipped, holds liquid and touches a valid target.
    /// </summary>
    public bool VerificarEjecao()
    {
        if (pipeta.GetEmUso() && pipeta.GetTemLiquido())
        {
            string colisor = objPonteira.GetComponent<trigger>().getColisor(); //Verifica se a ponteira está interagindo com algo
            if (colisor.Contains("microtubo") || (colisor.ToLower() == "amostra") || colisor.Contains("Solucao"))
            {

                return true;
            }
        }

        return false;


    }

    public float GetVolumeProgramado()
    {
        return volumeProgramado;
    }


    public void Extracao()
    {


        string colisor = objPonteira.GetComponent<trigger>().getColisor();
        // Names are cut to their first 9 characters before matching, e.g. "microtubo12" becomes
        // "microtubo"; "Solucao" still matches only if it starts within those 9.
        if (colisor.Length >= 9)
        {
            colisor = colisor.Substring(0, 9);
        }
        if (colisor.ToLower() == "amostra")
        {

            // A blood sample loads "sangue" as both the liquid and the tip texture.
            pipeta.ExtrairLiquido("sangue");
            bancoTexturas.RetornaTextura(objPonteira, "sangue");
        }
        else if (colisor.Contains("microtubo"))
        {

            pipeta.ExtrairLiquido(this.liquidoExtracaoMicroTubo);

            bancoTexturas.RetornaTextura(objPonteira, this.liquidoExtracaoMicroTubo);
        }
        else if (colisor.Contains("Solucao"))
        {

            // From a bottle, the liquid takes the bottle object's name, while the texture is
            // always "liquidoAzul".
            pipeta.ExtrairLiquido(objPonteira.GetComponent<trigger>().GetObjetoColisor().name);
            bancoTexturas.RetornaTextura(objPonteira, "liquidoAzul");
        }

    }


    public void Ejecao()
    {



        // Injects the content, then restores the tip's default material.
        pipeta.InjetarLiquido();
        objPonteira.GetComponent<MeshRenderer>().material = texturaPadraoPonteira;
    }

    public void SetPodeExtrair(bool podeExtrair)
    {
        this.podeExtrair = podeExtrair;
    }

    public void SetPodeEjetar(bool podeEjetar)
    {
        this.podeEjetar = podeEjetar;
    }

    public string GetLiquido()
    {

        return pipeta.GetTipoConteudo();
    }

    public void SetLiquidoExtracaoAUX(string liquidoExtracaoMicroTubo)
    {
        this.liquidoExtracaoMicroTubo = liquidoExtracaoMicroTubo;

    }


    public bool GetEstaContaminada()
    {


        // Contamination is read from the tip attached to the pipette.
        return pipeta.GetPonteira().GetEstaContaminada();
    }


}
