/*
 * Marks a swab as used once: UtilizarSwab clears contemSwab only while the swab is in use, and
 * nothing sets it back.
 */
using UnityEngine;

public class Swab : Consumiveis
{
    bool contemSwab = true;

    public void UtilizarSwab() {
        if(this.GetEmUso() && this.contemSwab) {
            this.contemSwab = false;
        }
    }

    public void EquiparSwab() { 
        this.Equipar();
    }

    public void DesequiparSwab() {
        this.Desequipar();
    }

    public bool GetContemSwab() {
        return this.contemSwab;
    }




}
