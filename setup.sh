#!/usr/bin/env bash
# Instala lo que el juego necesita en Debian (x86-64 y arm64): pantalla virtual, OpenGL de Mesa,
# SDL2, OpenAL, FreeImage y FreeType para mgcb, y ffmpeg con los nombres que busca mgcb.
set -euo pipefail
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
export DEBIAN_FRONTEND=noninteractive
$SUDO apt-get update -q
$SUDO apt-get install -y -q --no-install-recommends xvfb xauth xdotool libgl1-mesa-dri libglx-mesa0 \
    libsdl2-2.0-0 libopenal-dev libfreeimage-dev libfreetype-dev fonts-dejavu-core ffmpeg
$SUDO ln -sf "$(command -v ffprobe)" /usr/local/bin/mgcb-ffprobe
$SUDO ln -sf "$(command -v ffmpeg)" /usr/local/bin/mgcb-ffmpeg
