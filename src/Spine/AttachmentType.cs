/*
 * Four Spine attachment kinds; region is 0, so it is the default.
 */
namespace Spine {
	public enum AttachmentType {
		region,
		boundingbox,
		mesh,
		skinnedmesh
	}
}
