/*
 * Declares an internal Block class with no members in the TransformedCollision namespace.
 */
using Microsoft.Xna.Framework;

namespace TransformedCollision
{
    class Block
    {

    }
}
