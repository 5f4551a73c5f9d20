/*
 * Declares PicaVoxel's shared enums for voxel state, meshing, fill, collision and rotation axis,
 * plus the callback signature for voxel collisions.
 */
using UnityEngine;

namespace PicaVoxel
{
     /// <summary>
     /// Backed by byte, so each state fits in one byte.
     /// </summary>
     public enum VoxelState : byte
     {
          Inactive = 0,
          Active = 1,
          Hidden = 2
     }

     public enum MeshingMode
     {
          Greedy,
          Culled,
          Marching
     }

     public enum FillMode
     {
          AllVoxels,
          BaseOnly,
          None
     }

     public enum CollisionMode
     {
          None,
          MeshColliderConvex,
          MeshColliderConcave
     }

     public delegate void OnVoxelCollision(Volume collisonObject, Voxel voxel, Vector3 worldPosition);

     public enum RotateAxis
     {
          X,
          Y,
          Z
     }
}
