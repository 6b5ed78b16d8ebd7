/*
 * Declares an empty class in the RPGAssistant namespace whose only member is a public constructor
 * that does nothing.
 */
using UnityEngine;
using ExitGames.Client.Photon;

namespace RPGAssistant
{
    public class Class1
    {

        public Class1()
        {

        }

        


    }
}
