#!/usr/bin/env bash
# Local stand-ins for the mail and FTP hosts the code names (filled in by the [Reports] and [Backup] work).
case "${1:-}" in
  start) ;;
  stop) ;;
esac
